/*
 * Models a stored peer-to-peer item record with a title, timestamps, creator, tracker, hash, type,
 * file list and count, size, links and a sent state, kept in table P2PArtifact of the main
 * database group. Saving builds two parallel sequences, column names from GetSpecificFieldsToStore
 * and values from GetSpecificValuesToStore, each appended after the base class's entries, so both
 * must keep the same order and length. Loading reads each column by name in
 * InitializeSpecificByReader and then hands the reader to the base class. The profile constructor
 * ties a new record to a profile and that profile's disk.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Notifications;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel.P2P
{
	public class P2PArtifact : ArtifactModelBase<P2PArtifact>, IP2PArtifact, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction
	{
		private const string IsSentColumnName = "IsSent";
		private const string CreateTimeColumnName = "CreateTime";
		private const string LastModifierTimeColumnName = "LastModifierTime";

		private string title;
		private DateTime? createTime;
		private DateTime? lastModifierTime;
		private string createBy;
		private string tracker;
		private string hash;
		private string type;
		private int filesCount;
		private string files;
		private ulong size;
		private string links;
		private IsSentType isSent;
		[NonSerialized]
		internal string pendingTag;

		public string Title
		{
			get
			{
				return this.title;
			}
			set
			{
				this.title = value;
			}
		}

		public DateTime? CreateTime
		{
			get
			{
				return this.createTime;
			}
			set
			{
				this.createTime = value;
			}
		}

		public DateTime? LastModifierTime
		{
			get
			{
				return this.lastModifierTime;
			}
			set
			{
				this.lastModifierTime = value;
			}
		}

		public string CreateBy
		{
			get
			{
				return this.createBy;
			}
			set
			{
				this.createBy = value;
			}
		}

		public string Tracker
		{
			get
			{
				return this.tracker;
			}
			set
			{
				this.tracker = value;
			}
		}

		public string Hash
		{
			get
			{
				return this.hash;
			}
			set
			{
				this.hash = value;
			}
		}

		public string Type
		{
			get
			{
				return this.type;
			}
			set
			{
				this.type = value;
			}
		}

		public int FilesCount
		{
			get
			{
				return this.filesCount;
			}
			set
			{
				this.filesCount = value;
			}
		}

		public string Files
		{
			get
			{
				return this.files;
			}
			set
			{
				this.files = value;
			}
		}

		public ulong Size
		{
			get
			{
				return this.size;
			}
			set
			{
				this.size = value;
			}
		}

		public string Links
		{
			get
			{
				return this.links;
			}
			set
			{
				this.links = value;
			}
		}

		public IsSentType IsSent
		{
			get
			{
				return this.isSent;
			}
			set
			{
				this.isSent = value;
			}
		}

		public override string TableName
		{
			get
			{
				return "P2PArtifact";
			}
		}

		public override DbGroup DbGroup
		{
			get
			{
				return DbGroup.Main;
			}
		}

		public override KeyAbstractionType KeyAbstractionType
		{
			get
			{
				return KeyAbstractionType.ArtifactP2P;
			}
		}

		/// <summary>
		/// Ten property columns and then two more are appended after the base names, in exactly the
		/// order of GetSpecificValuesToStore. The Links property is stored under the column name
		/// Ed2kLink, so renaming that column here alone would break the read in
		/// InitializeSpecificByReader.
		/// </summary>
		protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
		{
			return base.GetSpecificFieldsToStore(dbEngine).Concat(new string[10]
			{
				"Title",
				"CreateTime",
				"LastModifierTime",
				"CreateBy",
				"Tracker",
				"Hash",
				"Type",
				"FilesCount",
				"Files",
				"Size",
			}).Concat(new string[2]
			{
				"Ed2kLink",
				"IsSent",
			});
		}

		/// <summary>
		/// Each value sits at the same position as its column name, e.g. this.Links pairs with
		/// Ed2kLink and this.IsSent with IsSent. Adding a value without its name would shift every
		/// later pairing.
		/// </summary>
		protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
		{
			return base.GetSpecificValuesToStore(dbEngine).Concat(new object[10]
			{
				this.Title,
				this.CreateTime,
				this.LastModifierTime,
				this.CreateBy,
				this.Tracker,
				this.Hash,
				this.Type,
				this.FilesCount,
				this.Files,
				this.Size,
			}).Concat(new object[2]
			{
				this.Links,
				this.IsSent,
			});
		}

		[Obsolete("Used only by ORM")]
		public P2PArtifact()
		{
		}

		/// <summary>
		/// Sets the profile through the base property and copies the profile's disk id, so a new
		/// artifact starts on the same disk as its profile. The cast exposes GetDiskId from
		/// DiskBackedEntity&lt;Profile&gt;.
		/// </summary>
		public P2PArtifact(Profile profile)
		{
			base.Profile = profile;
			this.SetDiskId(((DiskBackedEntity<Profile>)profile).GetDiskId());
		}

		/// <summary>
		/// Columns are looked up by name, so this read order (Type before Hash) need not match the
		/// store order. The base initializer runs last, and its return value is what callers
		/// receive.
		/// </summary>
		protected override P2PArtifact InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
		{
			this.Title = DataReaderExtensions2.GetString(reader, "Title");
			this.CreateTime = DataReaderExtensions2.GetNullableDateTime(reader, "CreateTime");
			this.LastModifierTime = DataReaderExtensions2.GetNullableDateTime(reader, "LastModifierTime");
			this.CreateBy = DataReaderExtensions2.GetString(reader, "CreateBy");
			this.Tracker = DataReaderExtensions2.GetString(reader, "Tracker");
			this.Type = DataReaderExtensions2.GetString(reader, "Type");
			this.Hash = DataReaderExtensions2.GetString(reader, "Hash");
			this.FilesCount = DataReaderExtensions2.GetInt(reader, "FilesCount");
			this.Files = DataReaderExtensions2.GetString(reader, "Files");
			// The cast is unchecked by default, so a negative long read here becomes a large
			// ulong; for example, -1 turns into 18446744073709551615.
			this.Size = (ulong)DataReaderExtensions2.GetLong(reader, "Size");
			this.Links = DataReaderExtensions2.GetString(reader, "Ed2kLink");
			// IsSent is stored as an int and cast back; an int with no matching IsSentType member
			// still casts without error.
			this.IsSent = (IsSentType)DataReaderExtensions2.GetInt(reader, "IsSent");
			return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
		}

		/// <summary>
		/// Passes the given key and the two date column names, CreateTime then LastModifierTime, to
		/// SortKey.FromNames, with null as the third argument, and returns its array.
		/// </summary>
		public static SortKey[] ResolveDateFields(SortKey sortKey)
		{
			return SortKey.FromNames(sortKey, new string[2]
			{
				"CreateTime",
				"LastModifierTime"
			}, null);
		}

		/// <summary>
		/// Explicit IOrderedItem members forward to the generic identity and parent interfaces
		/// so both views share one stored id.
		/// </summary>
		int IOrderedItem.GetProfileId()
		{
			// Explicit interface members cannot be called by simple name, so this.GetProfileId()
			// binds to the class's own member rather than recursing into this one. The same holds
			// for the three members below.
			return this.GetProfileId();
		}

		void IOrderedItem.SetProfileId(int id)
		{
			this.SetProfileId(id);
		}

		int IOrderedItem.GetDiskId()
		{
			return this.GetDiskId();
		}

		void IOrderedItem.SetDiskId(int id)
		{
			this.SetDiskId(id);
		}
	}
}
