using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fennetor.IO.Handles;
using EvidenceCenter.Database;

namespace Fennetor.IO.Cache
{
	/// <summary>
	/// Partial view of a FileSystemEntry row holding only its child counts, so the counts can be
	/// loaded and saved without touching the other columns.
	/// </summary>
	public sealed class ChildrenCounts : IDbRecord, IRecordInitializer<ChildrenCounts>
	{
		/// <summary>
		/// Directories within the parent directory.
		/// </summary>
		public long SubDirsCount { get; set; }

		/// <summary>
		/// Files without ADS within the parent directory.
		/// </summary>
		public long SubFilesCount { get; set; }

		public ChildrenCounts() { }

		public ChildrenCounts( int id, long subDirsCount, long subFilesCount )
		{
			Id = id;
			SubDirsCount = subDirsCount;
			SubFilesCount = subFilesCount;
		}

		#region IDbObjectFactory Members

		public ChildrenCounts InitializeByReader( DbEngine dbEngine, IDataReader reader, object additionalArg )
		{
			// Reader columns are looked up by name, so the names here must match GetFieldsToLoad.
			Id = reader.GetInt( "Id" );
			SubDirsCount = reader.GetLong( "SubDirsCount" );
			SubFilesCount = reader.GetLong( "SubFilesCount" );

			return this;
		}

		#endregion

		#region IDbObject Members

		/// <summary>
		/// This is not an actual SQL table structure, but only to hold data together - Id won't matter
		/// </summary>
		public int Id { get; set; }

		public string TableName
		{
			get { return "FileSystemEntry"; }
		}

		public string SliceCriterion
		{
			get { return "Id = @Id"; }
		}

		public string IdNameQualified
		{
			get { return TableName + ".Id"; }
		}

		public IList<string> GetFieldsToLoad( DbEngine dbEngine )
		{
			// Id is loaded but never stored, so a save only writes the two counts into the row
			// picked by SliceCriterion.
			return fieldsToStore.Concat( new[] { "Id" } ).ToList();
		}

		public IList<string> GetFieldsToStore( DbEngine dbEngine )
		{
			return fieldsToStore;
		}

		/// <summary>
		/// Order must match GetValuesToStore, since fields and values are paired by position.
		/// </summary>
		static readonly string[] fieldsToStore = { "SubDirsCount", "SubFilesCount" };

		public IList<object> GetValuesToStore( DbEngine dbEngine )
		{
			return new object[] { SubDirsCount, SubFilesCount };
		}

		#endregion
	}
}
