using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fennetor.IO.Handles;
using EvidenceCenter.Database;

namespace Fennetor.IO.Cache
{
	/// <summary>
	/// DataRun is logically immutable data object because it's a component of DataStream.
	/// But in mutable persistable data storages, such as SQLite, records need to be updated
	/// at some point in time, to optimize RAM usage, and get rid of duplication of data objects
	/// all across the code.
	/// </summary>
	public sealed class DataRunDto : IDataRun , IDbRecord, IRecordInitializer<DataRunDto>
	{
		public const string FlagsFieldName = "Flags";
		public const string LengthFieldName = "Length";
		public const string AddressFieldName = "Address";
		public const string OffsetFieldName = "Offset";
		public const string ParentIdFieldName = "ParentId";

		public DataRunFlag Flags { get; set; } 
		public ulong Length { get; set; }
		public ulong Address { get; set; }
		public ulong Offset { get; set; }
		public int ParentId { get; set; }

		public int Id { get; set; }

		public IList<string> GetFieldsToLoad(DbEngine dbEngine)
		{
			return fieldsToStore.Append("Id").ToList();
		}

		public IList<string> GetFieldsToStore(DbEngine dbEngine)
		{
			return fieldsToStore;
		}

		/// <summary>
		/// Order must match GetValuesToStore; Id is left out so a save never rewrites the key.
		/// </summary>
		static readonly string[] fieldsToStore = { FlagsFieldName, LengthFieldName, AddressFieldName, OffsetFieldName, ParentIdFieldName };
		public IList<object> GetValuesToStore(DbEngine dbEngine)
		{
			// Flags is passed as the enum and the three lengths as ulong; converting them to
			// column types is left to the database layer.
			return new object[] { Flags, Length, Address, Offset, ParentId };
		}

		private readonly string TableNameConst = "DataRun";
		public string TableName
		{
			get { return TableNameConst; }
		}

		public string SliceCriterion
		{
			get
			{
				return "Id = @Id";
			}
		}

		public string IdNameQualified
		{
			get
			{
				return TableName + ".Id";
			}
		}

		public DataRunDto InitializeByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
		{
			Id = reader.GetInt("Id");
			ParentId = reader.GetInt( ParentIdFieldName );
			// Flags are read as an int, so the stored flag values must fit in an int.
			Flags = (DataRunFlag) reader.GetInt( FlagsFieldName );
			// Unsigned values are read back through a signed long, so a stored value above
			// long.MaxValue comes back as a negative long and the cast restores the same bits,
			// e.g. -1 becomes 18446744073709551615.
			Length = (ulong)reader.GetLong( LengthFieldName );
			Address = (ulong)reader.GetLong( AddressFieldName );
			Offset = (ulong)reader.GetLong( OffsetFieldName );

			return this;
		}
	}
}
