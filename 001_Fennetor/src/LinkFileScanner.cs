/*
 * Finds candidate files by extension, using a filter catalog built from the registered formats.
 * Each candidate's content is checked with TryValidateContent before it is added to a
 * LinkFileProfile as a FileLink.
 */
using Fennetor.IO;
using EvidenceCenter.DataModel.Profiles;
using EvidenceCenter.DataModel.SystemFiles;

internal sealed class LinkFileScanner : ExtensionMatchedProfile<LinkFileProfile>
{
	public LinkFileScanner() : base(new FilterCatalog(FormatRegistry.FormatsByExtension))
	{
	}

	protected override IProfile CreateProfile(string name)
	{
		return new LinkFileProfile(name);
	}

	protected override bool MatchesFile(FileInfo file, ITaskLogger options)
	{
		return TryValidateContent(file, options);
	}

	protected override int ProcessFile(LinkFileProfile profile, FileInfo file, ITaskLogger options)
	{
		// The content check runs again here, so a file that fails it at this point counts 0 and is
		// not added.
		if (TryValidateContent(file, options))
		{
			profile.AddFile(new FileLink(profile, file));
			return 1;
		}
		return 0;
	}
}
