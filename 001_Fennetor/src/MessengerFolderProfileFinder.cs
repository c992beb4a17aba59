using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class MessengerFolderProfileFinder : MessengerSearcherBase
{
	private const string LogsFolder = "logs";

	private const string WebcamFolder = "webcam";

	internal const string DisplayPicFolder = "displaypic";

	public override MessengerType GetMessengerType()
	{
		return (MessengerType)47;
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 2,
				Minor = 0,
				Build = 1,
				Version = 1
			};
		}
	}

	protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> masks, int depth, IList<IProfile> knownProfiles, ITaskLogger options)
	{
		if (!NameMatcher.AreEqual("logs", directory.Name))
		{
			yield break;
		}
		// The parent and both matches are disposed when the enumeration finishes or is disposed.
		// With no parent, both lookups are skipped and come out null, so the check below ends the
		// enumeration.
		using (DirectoryInfo parent = directory.Parent)
		using (DirectoryInfo webcamFolder = (parent == null) ? null : Enumerable.FirstOrDefault<DirectoryInfo>(parent.GetDirectories("webcam/*.rvp")))
		using (DirectoryInfo avatarFolder = (parent == null) ? null : Enumerable.FirstOrDefault<DirectoryInfo>(parent.GetDirectories("avatar/*.rvp")))
		{
			if (webcamFolder == null || avatarFolder == null)
			{
				yield break;
			}
			yield return ImProfileFactory.CreateFromDirectory(this, directory, context, parent.Name, "");
		}
	}
}
