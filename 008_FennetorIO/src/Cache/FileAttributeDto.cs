/*
 * Maps one file attribute between a row of the FileAttribute table and the IFileAttribute
 * interface. InitializeByReader fills the fields from a row and keeps the FileInfoDtoParams
 * argument, so that GetNonResident can later fetch the linked non-resident description by id
 * through the file system's database instance. Save first inserts the attribute row. It then saves
 * any attached non-resident description and queues a write of that description's id into the
 * NonResidentAttributeDataId column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fennetor.IO.Handles;
using EvidenceCenter.Database;
using EvidenceCenter.Database.Sqlite;
namespace Fennetor.IO.Cache
{
	public sealed class FileAttributeDto : IFileAttribute, IDbRecord, IRecordInitializer<FileAttributeDto>
	{
		public const string NonResidentAttributeDataIdFieldName = "NonResidentAttributeDataId";
		public const string FileIdFieldName = "FileId";
		public const string AttributeIdFieldName = "AttributeId";
		public const string SizeFieldName = "Size";
		public const string AttrTypeFieldName = "AttrType";
		public const string NameFieldName = "Name";
		public const string FlagsFieldName = "Flags";
		private readonly string tableName = "FileAttribute";
		private int id;
		private int fileId;
		private int nonResidentAttributeDataId;
		private ushort attributeId;
		private long size;
		private AttributeTypeEnum attrType;
		private string name;
		private AttributeFlagEnum flags;
		private FileInfoDtoParams parameters;
		/// <summary>
		/// The order of these names must match the order of values in GetValuesToStore. Id is left
		/// out because it is loaded but never stored.
		/// </summary>
		private static readonly string[] fieldNames = new string[7]
		{
			"NonResidentAttributeDataId",
			"FileId",
			"AttributeId",
			"Size",
			"AttrType",
			"Name",
			"Flags"
		};
		private NonResidentAttributeDataDescriptionDto nonResident;
		public int Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
		public int FileId
		{
			get
			{
				return fileId;
			}
			set
			{
				fileId = value;
			}
		}
		public int NonResidentAttributeDataId
		{
			get
			{
				return nonResidentAttributeDataId;
			}
			set
			{
				nonResidentAttributeDataId = value;
			}
		}
		private ushort AttributeId
		{
			get
			{
				return attributeId;
			}
			set
			{
				attributeId = value;
			}
		}
		public long Size
		{
			get
			{
				return size;
			}
			set
			{
				size = value;
			}
		}
		public AttributeTypeEnum AttrType
		{
			get
			{
				return attrType;
			}
			set
			{
				attrType = value;
			}
		}
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
		public AttributeFlagEnum Flags
		{
			get
			{
				return flags;
			}
			set
			{
				flags = value;
			}
		}
		private FsDatabaseInstance Db
		{
			get
			{
				if (parameters != null)
				{
					return FileSystemCacheHelper.GetDbInstance(parameters.FileSystem);
				}
				return null;
			}
		}
		public IList<string> GetFieldsToLoad(DbEngine dbEngine)
		{
			// Adds Id to the load list, so the seven stored columns plus Id give the eight columns
			// that InitializeByReader reads.
			return fieldNames.Append("Id").ToList();
		}
		public IList<string> GetFieldsToStore(DbEngine dbEngine)
		{
			return fieldNames;
		}
		public IList<object> GetValuesToStore(DbEngine dbEngine)
		{
			// Values line up with fieldNames position by position, so reordering either array
			// pairs columns with the wrong values.
			return new object[7] { NonResidentAttributeDataId, FileId, AttributeId, Size, AttrType, Name, Flags };
		}
		public string TableName => tableName;
		public string SliceCriterion => "Id = @Id";
		public string IdNameQualified => TableName + ".Id";
		/// <summary>
		/// Explicit interface member that exposes the attribute's own ushort number, which is
		/// separate from the database row Id.
		/// </summary>
		ushort IFileAttribute.Id
		{
			get
			{
				return AttributeId;
			}
			set
			{
				AttributeId = value;
			}
		}
		public IManagedFileHandle OpenData()
		{
			throw new NotSupportedException();
		}
		public void SetNonResident(NonResidentAttributeDataDescriptionDto nonResidentAttributeData)
		{
			nonResident = nonResidentAttributeData;
			// Gives the description a back-reference to the attribute that owns it.
			nonResidentAttributeData.Attribute = this;
		}
		public INonResidentAttributeDataDescription GetNonResident()
		{
			// A description attached through SetNonResident takes precedence over the stored id.
			if (nonResident != null)
			{
				return nonResident;
			}
			// A zero or negative id means there is no linked description. The lookup reaches the
			// database through the parameters kept by InitializeByReader.
			if (NonResidentAttributeDataId > 0)
			{
				return Db.ModelHelper?.FindById<NonResidentAttributeDataDescriptionDto>(NonResidentAttributeDataId, (object)parameters);
			}
			return null;
		}
		public bool IsData()
		{
			return AttrType == AttributeTypeEnum.NTFS_DATA;
		}
		public FileAttributeDto InitializeByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
		{
			Id = reader.GetInt("Id");
			FileId = reader.GetInt("FileId");
			NonResidentAttributeDataId = reader.GetInt("NonResidentAttributeDataId");
			// The column is read as an int and narrowed back to ushort.
			AttributeId = (ushort)reader.GetInt("AttributeId");
			Size = reader.GetLong("Size");
			AttrType = (AttributeTypeEnum)reader.GetInt("AttrType");
			Name = reader.GetString("Name");
			Flags = (AttributeFlagEnum)reader.GetInt("Flags");
			// Any other argument type leaves parameters null.
			parameters = additionalArg as FileInfoDtoParams;
			return this;
		}
		public void Save(FsDatabaseInstance db, IDbTransaction dbTransaction)
		{
			db.ModelHelper.InsertEnumerableInTransaction(dbTransaction, new FileAttributeDto[1] { this });
			// The description's Id is only known after it has been saved, so the link column is
			// written afterwards rather than in the first insert.
			if (nonResident != null)
			{
				nonResident.Save(db, dbTransaction);
				NonResidentAttributeDataId = nonResident.Id;
				db.ModelHelper.QueueInsert(this, new string[1] { "NonResidentAttributeDataId" }, new object[1] { NonResidentAttributeDataId });
			}
		}
	}
}
