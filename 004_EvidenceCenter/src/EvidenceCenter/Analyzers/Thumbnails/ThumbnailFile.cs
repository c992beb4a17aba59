/*
 * Thumbnail database file record built with a fixed artifact category and fixed key abstraction
 * type, whose reader initialization adds nothing to the base.
 */
using System.Data;
using Fennetor.IO;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel.Interfaces;

namespace EvidenceCenter.Analyzers.Thumbnails
{
	public sealed class ThumbnailFile : DbFile
	{
		#region Methods

		public override KeyAbstractionType KeyAbstractionType { get { return (KeyAbstractionType)142; } }

		public ThumbnailFile()
			: base((ArtifactCategory)11)
		{
		}

		protected override DbFile InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
		{
			return this;
		}

		#endregion
	}
}
