/*
 * Models a stored file record of the Mime artifact category, adding only the category, key
 * abstraction type and a reader hook to DbFile.
 */
using Fennetor.IO;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.Database;
using System.Data;
using System.Data.SQLite;

namespace EvidenceCenter.Analyzers
{
    public sealed class MimeFile : DbFile
    {
        public override KeyAbstractionType KeyAbstractionType => KeyAbstractionType.MimeFile;

        public MimeFile()
            : base(ArtifactCategory.Mime)
        { }

        public MimeFile(IProfile profile, FileInfo fileInfo)
            : base(ArtifactCategory.Mime, profile, fileInfo)
        { }

        /// <summary>
        /// Reads no extra columns from the reader; the same instance is returned.
        /// </summary>
        protected override DbFile InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            return this;
        }
    }
}
