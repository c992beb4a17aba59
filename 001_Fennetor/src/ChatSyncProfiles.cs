/*
 * Recognises a messenger profile folder during a directory walk. A directory counts only when its
 * name matches a transformed reference name. The profile is then created from that directory,
 * labelled with its parent folder's name and reported as Skype.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

[Serializable]
internal sealed class ChatSyncProfiles : MessengerSearcherBase
{
	private const string ChatSyncFolder = "chatsync";

	private const string SkypeName = "Skype";

	[NonSerialized]
	private string currentName;
    
    protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> names, int depth, IList<IProfile> knownProfiles, ITaskLogger options)
    {
        // A non-matching directory ends the iterator at once, so the caller gets an empty sequence
        // rather than null.
        if (!NameMatcher.AreEqual(ProfileHelper.TransformText("", 9), directory.Name))
        {
            yield break;
        }
        // A root directory has no parent and yields nothing; the parent is disposed once
        // enumeration leaves this block.
        using (DirectoryInfo parent = directory.Parent)
        {
            if (parent != null)
            {
                yield return ImProfileFactory.CreateFromDirectory(this, directory, context, parent.Name, "");
            }
        }
    }
    
    public override MessengerType GetMessengerType()
    {
        return MessengerType.Skype;
    }
}
