/*
 * Treats a directory as one mail profile when a file matching a transformed name pattern has the
 * signature bytes as its header, and reports the client type as Outlook Express.
 */
using Fennetor.Core.Logging;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base;

internal sealed class MailProfileLoader : MailClientBase
{
	private bool ContainsMailStore(Fennetor.IO.DirectoryInfo directory, ITaskLogger options)
	{
		return ExceptionHelper.SafeLoggedHandler<bool>((Fennetor.Core.Logging.IBasicLogger)options, () =>
		{
			// Only the first file with a matching header is kept, and the using block disposes it
			// right after the null check.
			using (Fennetor.IO.FileInfo fileInfo = CollectionHelper.Filter<Fennetor.IO.FileInfo>(directory.GetFiles(ProfileHelper.TransformText("a}zL", 15)), file => FileMatchHelper.HasHeader(file, this.signature)).FirstOrDefault())
			{
				return fileInfo != null;
			}
		}, false, null, null);
	}

	protected override IEnumerable<MailProfile> EnumerateProfiles2(IVolume context, Fennetor.IO.DirectoryInfo directory, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		// Yields at most one profile, built from the directory's full path and name.
		if (!this.ContainsMailStore(directory, options))
		{
			yield break;
		}
		yield return base.CreateProfile(directory.FullName, directory.Name);
	}

	public override MailClientType GetClientType()
	{
		return MailClientType.OutlookExpress;
	}

	/// <summary>
	/// Byte sequence each candidate file's header must match.
	/// </summary>
	private readonly byte[] signature = new byte[]
	{
		207,
		173,
		18,
		254
	};

	private const string DbxExtension = ".dbx";
}
