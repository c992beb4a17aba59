/*
 * Recognizes a directory as a text-log profile when it holds a .txt file whose content starts with
 * a fixed byte signature, yielding at most one profile per directory.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class TextLogProfile : MessengerSearcherBase
{
	private const string TextFilePattern = "*.txt";
	private const string AccessedLabel = "Accessed:";
	private static readonly byte[] SignatureBytes = Encoding.UTF8.GetBytes(ProfileHelper.TransformText("", 3));

	public override MessengerType GetMessengerType() => MessengerType.SignalDesktop;

	protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		if (HasTextLogs(directory))
		{
			yield return ImProfileFactory.CreateFromDirectory(this, directory, context, "", "");
		}
	}

	private static bool HasTextLogs(DirectoryInfo directory)
	{
		// Any subdirectory whose name matches *.txt rejects the whole directory before any file is
		// read.
		if (directory.GetDirectoryNames("*.txt").Any())
		{
			return false;
		}
		return directory.GetFiles("*.txt").Any(delegate(FileInfo fi)
		{
			// Each examined file is disposed after its header check; Any stops at the first file
			// carrying the signature.
			using (fi)
			{
				return FileMatchHelper.HasHeader(fi, SignatureBytes);
			}
		});
	}
}
