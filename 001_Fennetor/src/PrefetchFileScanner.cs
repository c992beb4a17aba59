/*
 * Finds prefetch files in two steps. A filter first keeps files with the "pf" extension, then
 * PrefetchReader checks each one's content. Each file that passes is added to a
 * PrefetchFileProfile as a PrefetchFile, and ProcessFile returns 1 for it.
 */
using Fennetor.IO;
using EvidenceCenter.DataModel.Profiles;
using EvidenceCenter.DataModel.SystemFiles;

internal sealed class PrefetchFileScanner : ExtensionMatchedProfile<PrefetchFileProfile>
{
	public PrefetchFileScanner() : base(new ExtensionListBase(new[] { "pf" }))
	{
	}

	protected override IProfile CreateProfile(string name)
	{
		return new PrefetchFileProfile(name);
	}

	protected override bool MatchesFile(FileInfo file, ITaskLogger options)
	{
		return this.IsPrefetchCandidate(file, options);
	}

	protected override int ProcessFile(PrefetchFileProfile profile, FileInfo file, ITaskLogger options)
	{
		// The full check runs again here, so a file that fails it now returns 0 and is not added.
		if (this.IsPrefetchCandidate(file, options))
		{
			profile.AddFile(new PrefetchFile(profile, file));
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// The &amp;&amp; short-circuits, so PrefetchReader only reads files that already match the
	/// extension list.
	/// </summary>
	private bool IsPrefetchCandidate(FileInfo file, ITaskLogger options)
	{
		return IsMatchingFile(file) && PrefetchReader.IsPrefetchFile(file);
	}
}
