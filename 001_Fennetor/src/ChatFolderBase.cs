/*
 * Recognises folders and files by name: a Messages folder counts only when it holds at least one
 * .ichat file, an Archive folder is matched by name alone, and chat.db files are kept only when
 * the plist check accepts them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;

/// <summary><c>Profile</c>s container for ICQ messenger (Mobile versions).</summary>
internal abstract class ChatFolderBase : MessengerSearcherBase
{
    private const string MessagesFolderName = "Messages";
    private const string ChatFilePattern = "*.ichat";
    internal const string ArchiveFolderName = "Archive";
    internal const string ChatDbFileName = "chat.db";

    protected bool IsChatFolder(DirectoryInfo profileDirectory)
    {
        // The name comparison ignores case, so "MESSAGES" also passes, and the directory is listed
        // for .ichat files only after the name matches.
        if (!NameMatcher.EqualsIgnoreCase(profileDirectory.Name, MessagesFolderName))
        {
            return false;
        }
        return profileDirectory.GetFileNames(ChatFilePattern).Any();
    }

    protected bool IsValidFolder(DirectoryInfo profileDirectory)
    {
        if (profileDirectory == null)
        {
            return false;
        }
        return NameMatcher.EqualsIgnoreCase(profileDirectory.Name, ArchiveFolderName);
    }

    internal static IEnumerable<FileInfo> GetChatFiles(DirectoryInfo profileDirectory)
    {
        return CollectionHelper.Filter<FileInfo>(profileDirectory.GetFiles(ChatDbFileName), new Predicate<FileInfo>(PlistSignatureDetector.IsPlistFile));
    }
}
