/*
 * Stores and loads a file's MD5, SHA-1 and SHA-256 hashes in the "FileHashEntry" table of the
 * IMAGE database group, keyed by the file's native address and its parent folder's address. On
 * save, the base class's columns and values are extended with six hash-specific ones in matching
 * order. On load, a reader fills those same six fields before handing off to the base initializer.
 * The hash set descriptor is fetched lazily from its id, and LoadByDiskAndFolder returns the
 * entries of one folder on one volume.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fennetor.Core;
using Fennetor.IO.Hash;
using EvidenceCenter.Base;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel.Hash
{
	public sealed class FileHashEntry : FileSystemEntryBasedItemBase<FileHashEntry>, IHashEntry, IPreviewableFileEntry
	{
		private const string Addr_Fld = "Addr";
		private const string NativeFolderAddress_Fld = "NativeFolderAddress";
		public const string HashSetDescriptionIdColumn = "HashSetDescriptionId";

		private HashSetDescriptor _hashSetDescriptor;

		public ulong NativeAddr { get; set; }

		public ulong ParentNativeAddr { get; set; }

		public string DescriptorLabel => HashSetDescriptor.GetLabelOrDeleted(HashSetDescriptor);

		public string Md5 { get; set; }

		public string Sha1 { get; set; }

		public string Sha256 { get; set; }

		public int HashSetDescriptionId { get; set; }

		public HashSetDescriptor HashSetDescriptor
		{
			get
			{
				// Looks the descriptor up on first access and caches it, so changing
				// HashSetDescriptionId afterwards does not change the cached descriptor; a null
				// result is not cached and the lookup repeats.
				return _hashSetDescriptor ?? (_hashSetDescriptor = HashSetDescriptor.FindById(HashSetDescriptionId));
			}
		}

		public ulong NativeAddress => NativeAddr;

		public ulong NativeParentAddress => ParentNativeAddr;

		public override string TableName => "FileHashEntry";

		public override DbGroup DbGroup => DbGroup.IMAGE;

		public override KeyAbstractionType KeyAbstractionType
		{
			get
			{
				return KeyAbstractionType.FileHashEntry;
			}
		}

		protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
		{
			// Column names pair by position with the values in GetSpecificValuesToStore: Addr
			// holds NativeAddr and NativeFolderAddress holds ParentNativeAddr.
			return base.GetSpecificFieldsToStore(dbEngine).Concat(new string[6] { "Addr", "NativeFolderAddress", "HashSetDescriptionId", "Md5", "Sha1", "Sha256" });
		}

		protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
		{
			return base.GetSpecificValuesToStore(dbEngine).Concat(new object[6] { NativeAddr, ParentNativeAddr, HashSetDescriptionId, Md5, Sha1, Sha256 });
		}

		public FileHashEntry()
		{
		}

		public FileHashEntry(ulong nativeAddress, ulong parentNativeAddress, FileHashInfo hashInfo)
		{
			NativeAddr = nativeAddress;
			ParentNativeAddr = parentNativeAddress;
			Md5 = hashInfo.Md5;
			Sha1 = hashInfo.Sha1;
			Sha256 = hashInfo.Sha256;
			// Starts at -1 instead of a real descriptor id; HashSetDescriptor looks up that value
			// on first access.
			HashSetDescriptionId = -1;
		}

		protected override FileHashEntry InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
		{
			// Read as a signed 64-bit value and cast; in the default unchecked context a stored -1
			// becomes 18446744073709551615.
			NativeAddr = (ulong)DataReaderExtensions2.GetLong(reader, "Addr");
			ParentNativeAddr = (ulong)DataReaderExtensions2.GetLong(reader, "NativeFolderAddress");
			HashSetDescriptionId = DataReaderExtensions2.GetInt(reader, "HashSetDescriptionId");
			Md5 = DataReaderExtensions2.GetString(reader, "Md5");
			Sha1 = DataReaderExtensions2.GetString(reader, "Sha1");
			Sha256 = DataReaderExtensions2.GetString(reader, "Sha256");
			return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
		}

		public static List<FileHashEntry> LoadByDiskAndFolder(IVolume context, ulong parentNativeAddress)
		{
			if (context == null)
			{
				// A null volume yields an empty list without querying.
				return new List<FileHashEntry>();
			}
			// Both conditions must hold, so only entries whose parent folder address matches on
			// this disk are returned.
			string text = ResourceLookup.And(ResourceLookup.Equal("DiskId", ((IKeyAbstraction)context).Id), ResourceLookup.Equal("NativeFolderAddress", parentNativeAddress));
			return AppServices.GetPrimaryFilter().ModelHelper.EnumerateByQuery<FileHashEntry>(text, null, (IDbConnection)null).ToList();
		}
	}
}
