/*
 * Finds mail client profiles on a scanned volume by testing each candidate file and, when it
 * qualifies, climbing from its folder to the enclosing profile root. LoadProfiles accepts a file
 * only if its name has a given ending and its first 128 bytes hold a header signature. It then
 * skips folders at or below a root already reported. FindProfileRoot picks the root and its
 * display name, and each root is kept in processedRoots so one instance reports it once across
 * calls.
 */
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base;
using System.Collections.Generic;
using System.Linq;
using System.Text;

internal sealed class MailProfileSearcher : TypedProfileBase<MailProfile>, IMailProfileSearch, IProfileEnumerable<MailProfile>, IProfileSearchStrategy, IProgressHolder, ITaskHolder, IProfileSearcher, IProfileTypeInfo
{
    /// <summary>
    /// Fixed client type, stamped on every profile this searcher yields.
    /// </summary>
    public MailClientType GetMailClientType()
    {
        return MailClientType.TbirdExistingData;
    }

    public MailProfileSearcher()
    {
    }

    static MailProfileSearcher()
    {
    }

    protected override IEnumerable<MailProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> fileNames, int depth, IList<IProfile> existingProfiles, ITaskLogger options)
    {
        // The cheap name and header test runs before any directory walking.
        if (!HasMailDatabaseHeader(file))
        {
            yield break;
        }
        // Another qualifying file inside an already reported profile tree yields nothing, so each
        // profile appears once.
        if (processedRoots.Any(path => FileMatchHelper.IsAtOrBelow(path, directory)))
        {
            yield break;
        }
        DirectoryInfo root;
        string name;
        FindProfileRoot(directory, out root, out name);
        // The root is recorded when the enumerator reaches this point, which only happens when the
        // result is enumerated.
        processedRoots.Add(root.FullName);
        yield return new MailProfile(GetMailClientType(), this, root.FullName, name);
    }

    private static void FindProfileRoot(DirectoryInfo directory, out DirectoryInfo root, out string name)
    {
        root = directory;
        name = directory.Name;
        DirectoryInfo current = directory;
        // The climb continues to the top of the tree, so the outermost folder holding the marker
        // file wins. For a/b/c with the marker in a and c, root ends as a and name as "a".
        while (current != null)
        {
            if (!ContainsProfileFile(current))
            {
                using (FileInfo iniFile = current.GetFiles(ProfileHelper.TransformText("yvhoub", 6)).FirstOrDefault<FileInfo>())
                {
                    if (iniFile != null && iniFile.Exists)
                    {
                        // A name from the ini file is kept only when it maps back to the current
                        // root; otherwise the earlier name stays.
                        name = FindProfileName(iniFile, current, root) ?? name;
                    }
                }
                // Folders left behind are disposed, but never the caller's own directory.
                using (!ReferenceEquals(current, directory) ? current : null)
                {
                    current = current.Parent;
                }
            }
            else
            {
                // The replaced root is released unless it is the caller's directory.
                using (!ReferenceEquals(root, directory) ? root : null)
                {
                    root = current;
                }
                name = current.Name;
                current = current.Parent;
            }
        }
    }

    private static bool HasMailDatabaseHeader(FileInfo file)
    {
        string fileName = file.Name;
        if (string.IsNullOrEmpty(fileName))
        {
            return false;
        }
        if (!NameMatcher.EndsWith(fileName, ProfileHelper.TransformText("bquvjwyyu~j", 5)))
        {
            return false;
        }
        using (FileStream fileStream = file.OpenRead())
        {
            if (fileStream == null)
            {
                return false;
            }
            byte[] buffer = new byte[128];
            // Files shorter than 128 bytes are rejected even if they begin with the signature.
            if (fileStream.Read(buffer, 0, buffer.Length) != buffer.Length)
            {
                return false;
            }
            return ByteArrayHelper.FindSubArrayStart(buffer, HeaderSignature).HasValue;
        }
    }

    private static bool ContainsProfileFile(DirectoryInfo directory)
    {
        using (FileInfo fileInfo = directory.GetFiles(ProfileHelper.TransformText("yvhoub", 14)).FirstOrDefault<FileInfo>())
        {
            return fileInfo != null && fileInfo.Exists;
        }
    }

    private static string FindProfileName(FileInfo iniFile, DirectoryInfo parent, DirectoryInfo root)
    {
        // Each section needs both values, and its path is resolved against the ini file's folder.
        // A match counts only if that folder equals the root.
        foreach (KeyValuePair<string, Dictionary<string, string>> section in new IniFile(iniFile))
        {
            Dictionary<string, string> values = section.Value;
            string name;
            if (!values.TryGetValue(ProfileHelper.TransformText("vhk", 18), out name))
            {
                continue;
            }
            string path;
            if (!values.TryGetValue(ProfileHelper.TransformText("vhk", 18), out path))
            {
                continue;
            }
            using (DirectoryInfo profileDirectory = parent.GetDirectories(path).FirstOrDefault<DirectoryInfo>())
            {
                if (profileDirectory != null && profileDirectory.Exists && NameMatcher.AreEqual(profileDirectory.FullName, root.FullName))
                {
                    return name;
                }
            }
        }
        // Null tells the caller to keep its current name.
        return null;
    }

    /// <summary>
    /// Full paths of reported roots, shared by every call on this instance.
    /// </summary>
    private readonly IList<string> processedRoots = new List<string>();

    private const string MorkHeader = "<mdb:mork:z";

    private static readonly byte[] HeaderSignature = Encoding.UTF8.GetBytes(ProfileHelper.TransformText(";", 0));

    private const string MsfExtension = ".msf";

    private const string AddressBookFileName = "abook.mab";

    private const string ProfilesIniFileName = "profiles.ini";

    private const string PathKey = "Path";

    private const string NameKey = "Name";
}
