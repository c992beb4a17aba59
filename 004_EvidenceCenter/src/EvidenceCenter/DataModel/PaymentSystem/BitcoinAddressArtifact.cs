/*
 * Holds one Bitcoin address record with its keys, local and UTC timestamps and a numeric value,
 * and maps it to the "BitcoinAddress" table. Saving appends this type's column names and values to
 * the lists the base class builds, in matching order. Loading reads each column by name into the
 * properties and then hands the reader to the base class. A static helper builds sort keys over
 * the two local time columns, and the IOrderedItem members pass profile and disk ids through to
 * the instance's own methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using ProtoBuf;
using SystemDrawingImage = System.Drawing.Image;
using SystemDrawingColor = System.Drawing.Color;

namespace EvidenceCenter.DataModel.PaymentSystem
{
	public class BitcoinAddressArtifact : ArtifactModelBase<BitcoinAddressArtifact>, IBitcoinAddressArtifact, IOrderedItem
	{
		/// <summary>
		/// These column-name constants are shared by the stored field list, the reader and the
		/// sort-key helper, so the same name is used in all three places.
		/// </summary>
		public const string CreationTimeColumn = "CreationTime";
		public const string CreationTimeUtcColumn = "CreationTimeUtc";
		public const string TimeLastSeenColumn = "TimeLastSeen";
		public const string TimeLastSeenUtcColumn = "TimeLastSeenUtc";
		private string _address;

		private string _publicKey;

		private string _privateKey;

		private string _cryptedKey;

		private DateTime? _creationTime;

		private DateTime? _creationTimeUtc;

		private DateTime? _timeLastSeen;

		private DateTime? _timeLastSeenUtc;

		private long? _value;

		[NonSerialized]
		internal string TransientValue;

		#region Props

		public string Address
		{
			get { return _address; }
			set { _address = value; }
		}

		public string PublicKey
		{
			get { return _publicKey; }
			set { _publicKey = value; }
		}

		public string PrivateKey
		{
			get { return _privateKey; }
			set { _privateKey = value; }
		}

		public string CryptedKey
		{
			get { return _cryptedKey; }
			set { _cryptedKey = value; }
		}

		public DateTime? CreationTime
		{
			get { return _creationTime; }
			set { _creationTime = value; }
		}

		public DateTime? CreationTimeUtc
		{
			get { return _creationTimeUtc; }
			set { _creationTimeUtc = value; }
		}

		public DateTime? TimeLastSeen
		{
			get { return _timeLastSeen; }
			set { _timeLastSeen = value; }
		}

		/// <summary>
		/// The setter is private, so inside this class only the reader initialization assigns this
		/// value.
		/// </summary>
		public DateTime? TimeLastSeenUtc
		{
			get { return _timeLastSeenUtc; }
			private set { _timeLastSeenUtc = value; }
		}

		/// <summary>
		/// The backing field is named _value, but the column is stored and read as "Number", taken
		/// from the property name.
		/// </summary>
		public long? Number
		{
			get { return _value; }
			set { _value = value; }
		}

		#endregion

		#region ArtifactModelBase<BitcoinAddressArtifact> overrides


		public override string TableName => "BitcoinAddress";

		public override DbGroup DbGroup => DbGroup.Main;

		public override KeyAbstractionType KeyAbstractionType => KeyAbstractionType.BitcoinAddress;

		protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
		{
			// Names pair with values by position, so this order must match
			// GetSpecificValuesToStore. For example, the fifth name, CreationTimeColumn, pairs
			// with the fifth value, CreationTime, and Number sits between the two local times.
			return base.GetSpecificFieldsToStore(dbEngine).Concat(new[]{
				nameof(this.Address),
				nameof(this.PublicKey),
				nameof(this.PrivateKey),
				nameof(this.CryptedKey),
				CreationTimeColumn,
				nameof(this.Number),
				TimeLastSeenColumn,
				CreationTimeUtcColumn,
				TimeLastSeenUtcColumn,

			});
		}

		protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
		{
			// The order here mirrors the field names above, and the values are appended after the
			// base class values.
			return base.GetSpecificValuesToStore(dbEngine).Concat(new object[]{
				Address,
				PublicKey,
				PrivateKey,
				CryptedKey,
				CreationTime,
				Number,
				TimeLastSeen,
				CreationTimeUtc,
				TimeLastSeenUtc,
			});
		}

		/// <summary>
		/// Initializes data model object by specific data fields only.
		/// </summary>
		protected override BitcoinAddressArtifact InitializeSpecificByReader(DbEngine dbEngine, System.Data.IDataReader reader, object additionalArg)
		{
			// Columns are looked up by name, so the order of these reads does not matter; the base
			// initialization runs last and supplies the returned object.
			this.Address = DataReaderExtensions2.GetString(reader, "Address");

			this.PublicKey = DataReaderExtensions2.GetString(reader, "PublicKey");

			this.PrivateKey = DataReaderExtensions2.GetString(reader, "PrivateKey");

			this.CryptedKey = DataReaderExtensions2.GetString(reader, "CryptedKey");

			// The four time columns are read through the ticks helper, one call per column
			// constant.
			this.CreationTime = DataReaderExtensions2.GetDateTimeFromTicks(reader, CreationTimeColumn);

			this.CreationTimeUtc = DataReaderExtensions2.GetDateTimeFromTicks(reader, CreationTimeUtcColumn);

			this.TimeLastSeen = DataReaderExtensions2.GetDateTimeFromTicks(reader, TimeLastSeenColumn);

			this.TimeLastSeenUtc = DataReaderExtensions2.GetDateTimeFromTicks(reader, TimeLastSeenUtcColumn);


			this.Number = DataReaderExtensions2.GetNullableLong(reader, "Number");

			return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
		}

		#endregion

		#region Extra module functionality

		/// <summary>
		/// Only the local creation and last-seen columns become sort keys; the UTC columns are not
		/// included.
		/// </summary>
		public static SortKey[] BuildTimeFieldSet(SortKey a)
		{
			return SortKey.FromNames(a,
				new[] { CreationTimeColumn, TimeLastSeenColumn },
				null
			);
		}
		#endregion

		/// <summary>
		/// These explicit IOrderedItem members make no changes of their own and just call the
		/// instance's methods of the same name.
		/// </summary>
		int IOrderedItem.GetProfileId()
		{
			return this.GetProfileId();
		}

		void IOrderedItem.SetProfileId(int value)
		{
			this.SetProfileId(value);
		}

		int IOrderedItem.GetDiskId()
		{
			return this.GetDiskId();
		}

		void IOrderedItem.SetDiskId(int value)
		{
			this.SetDiskId(value);
		}
	}
}
