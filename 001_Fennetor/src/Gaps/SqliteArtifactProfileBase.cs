using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;

namespace EvidenceCenter.Analyzers.P2P
{
	/// <summary>
	/// A P2P client's SQLite database: the file named by <see cref="GetFileName"/> holding a table of
	/// that name, as <see cref="SqliteProfileBase"/> finds its own. Its profile is a P2P user's data.
	/// </summary>
	internal abstract class SqliteArtifactProfileBase : FileSystemProfileSource<P2PArtifactProfile>
	{
		protected abstract string GetFileName();

		public override ProfileSearchHeuristic ProfileSearchHeuristic => ProfileSearchHeuristic.CreateSqliteFilenameBased(GetFileName(), new SQLiteFileHeuristic(GetFileName(), null));

		protected override P2PArtifactProfile LoadProfile(IVolume context, FileInfo file, DirectoryInfo directory)
		{
			return new P2PArtifactProfile(file.FullName, this, ArtifactKind.P2PUser, DisplayName);
		}
	}
}
