/*
 * Detects a messenger profile under a directory. EnumerateProfiles2 yields one profile for root
 * only when ContainsProfileData finds a matching subfolder that either has its own matching
 * subfolders or holds a grandchild named in ROOT_FOLDER_NAMES. Folder names come from
 * ProfileHelper.TransformText, and the constructor fills ROOT_FOLDER_NAMES before any search can
 * run.
 */
#nullable enable
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using Fennetor.IO;

using EvidenceCenter.Base.Analyzers.Messenger;

/// <summary>
/// Represents implementation of Telegram Desktop application.
/// </summary>
internal sealed class LogFolderScanner : MessengerSearcherBase
{
	public const string LogsFolderName = "logs";
	public const string CloudMarker = "_CLOUD";
	private readonly string[] ROOT_FOLDER_NAMES;
	/// <summary>
	/// Yields at most one profile, named after root; names, level, profiles and options are not
	/// used here.
	/// </summary>
	protected override IEnumerable<ImProfile> EnumerateProfiles2 ( IVolume context, DirectoryInfo root, IList<string> names, int level, IList<IProfile> profiles, ITaskLogger options )
	{
		if ( ContainsProfileData( root ) )
		{
			yield return ImProfileFactory.CreateFromDirectory( this, root, context, root.Name, "" );
		}
	}
	private bool ContainsProfileData( DirectoryInfo root )
	{
		bool result;
		// Only the first directory matching the pattern is checked, and when none exists the
		// result is false.
		using ( var tdataDi = root.GetDirectories( ProfileHelper.TransformText( "", 9 ) ).FirstOrDefault() )
		{
			// The || short-circuits, so the grandchild scan runs only when HasSubdirectories finds
			// nothing.
			result = tdataDi != null && ( HasSubdirectories( tdataDi ) || HasKnownRootFolder( tdataDi ) );
		}
		return result;
	}
	private bool HasSubdirectories( DirectoryInfo folder )
	{
		return folder.GetDirectoryNames( ProfileHelper.TransformText( "", 4 ) ).Any();
	}
	private bool HasKnownRootFolder( DirectoryInfo folder )
	{
		foreach ( DirectoryInfo child in folder.GetDirectories( ProfileHelper.TransformText( "", 19 ) ) )
		{
			using ( child )
			{
				// A child whose name equals the search pattern itself is skipped rather than
				// searched.
				if ( NameMatcher.AreEqual( child.Name, ProfileHelper.TransformText( "", 19 ) ) )
				{
					continue;
				}
				foreach ( DirectoryInfo subFolder in child.GetDirectories( ProfileHelper.TransformText( "", 19 ) ) )
				{
					using ( subFolder )
					{
						// The first matching grandchild ends both loops with true.
						if ( NameMatcher.MatchesAny( ROOT_FOLDER_NAMES, subFolder.Name ) )
						{
							return true;
						}
					}
				}
			}
		}
		return false;
	}
	[SpecialName]
	public override MessengerType GetMessengerType()
	{
		return MessengerType.TelegramWin;
	}
	public LogFolderScanner()
	{
		// Every root name is produced by TransformText with this same length argument.
		int length = 5;
		ROOT_FOLDER_NAMES = new string[] { ProfileHelper.TransformText( "", length ), ProfileHelper.TransformText( "", length ), ProfileHelper.TransformText( "", length ) };
	}
}
