/*
 * Holds one configuration record as a flat set of private fields behind get/set properties, and
 * maps those fields to and from one database row. To store a record, GetSpecificFieldsToStore
 * supplies column names and GetSpecificValuesToStore supplies values, each appended after the base
 * class's own columns. The two lists are matched by position, so their orders must agree. Loading
 * goes through InitializeSpecificByReader, which reads each column by name and then hands the same
 * reader to the base class. The explicit IOrderedItem members send id access through the same
 * profile and disk id helpers that the constructor uses.
 */
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.SystemConfiguration;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel.SystemFiles.Mac
{
    /// <summary>
    /// The generic base argument is the class itself, which lets InitializeSpecificByReader be
    /// declared as returning a WirelessConfiguration.
    /// </summary>
    public sealed class WirelessConfiguration : ArtifactModelBase<WirelessConfiguration>, IWirelessConfiguration, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction
    {
        #region Consts

        /// <summary>
        /// Each constant is used in two places: the store column list and the named reads in the
        /// loader. Changing a value therefore renames the column for both writing and reading at
        /// once, and rows stored under the old name stop being found.
        /// </summary>
        public const string ConfigurationTypeColumn = "ConfigurationType";
        public const string NameColumn = "Name";
        public const string SecurityTypeColumn = "SecurityType";
        public const string HiddenColumn = "Hidden";
        public const string PsmColumn = "PSM";
        public const string RfcommChannelColumn = "RFCOMMChannel";
        public const string AutoLoginColumn = "AutoLogin";
        public const string BssidColumn = "BSSID";
        public const string LastConnectedColumn = "LastConnected";
        public const string PersonalHotspotColumn = "PersonalHotspot";
        public const string DisabledColumn = "Disabled";
        public const string TemporarilyDisabledColumn = "TemporarilyDisabled";
        public const string IccidColumn = "ICCID";
        public const string ImeiColumn = "IMEI";
        public const string MeidColumn = "MEID";
        public const string PhoneNumberColumn = "PhoneNumber";
        public const string LastUsedTimeColumn = "LastUsedTime";
        public const string OperatorNameColumn = "OperatorName";
        public const string IccidTypeColumn = "ICCIDType";
        public const string TagColumn = "Tag";
        public const string MacAddressColumn = "MacAddress";
        public const string DeviceMajorTypeColumn = "DeviceMajorType";
        public const string DeviceMinorTypeColumn = "DeviceMinorType";
        public const string SecurityKeyColumn = "SecurityKey";
        #endregion

        #region Private Members

        /// <summary>
        /// Stored under ConfigurationTypeColumn rather than a column named after the field. It is
        /// set only by the id constructor and by the loader, because the Type property's setter is
        /// private.
        /// </summary>
        private Severity2 m_Type;
        private string m_Name;
        private string m_SecurityType;
        private bool m_bIsHidden;
        private string m_MacAddress;
        private string m_Psm;
        private int m_iRfcommChannel;
        private int m_iDeviceMajorType;
        private int m_iDeviceMinorType;
        private bool m_bAutoLogin;
        private string m_Bssid;
        private DateTime m_LastConnected;
        private bool m_bIsPersonalHotspot;
        private bool m_bIsDisabled;
        private bool m_bIsTemporarilyDisabled;
        private string m_Iccid;
        private string m_Imei;
        private string m_Meid;
        private string m_PhoneNumber;
        private DateTime m_LastUsedTime;
        private string m_IccidType;
        private string m_Operator;
        private string m_Tag;
        private string m_securityKey;

        /// <summary>
        /// This field appears in neither the column list nor the value list, so it is never written
        /// to the table. The NonSerialized attribute also keeps it out of field-based
        /// serialization.
        /// </summary>
        [NonSerialized]
        internal string transientNote;
        #endregion

        #region Public Properties

        /// <summary>
        /// The private setter means outside code fixes the type only through the constructor. Every
        /// other property stays freely settable after construction.
        /// </summary>
        public Severity2 Type { get => m_Type; private set => m_Type = value; }
        
        public string Name { get => m_Name; set => m_Name = value; }
        
        public string SecurityType { get => m_SecurityType; set => m_SecurityType = value; }
        
        public bool IsHidden { get => m_bIsHidden; set => m_bIsHidden = value; }
        
        public string MacAddress { get => m_MacAddress; set => m_MacAddress = value; }
        
        public string Psm { get => m_Psm; set => m_Psm = value; }
        
        public int RfcommChannel { get => m_iRfcommChannel; set => m_iRfcommChannel = value; }
        
        public int DeviceMajorType { get => m_iDeviceMajorType; set => m_iDeviceMajorType = value; }
        
        public int DeviceMinorType { get => m_iDeviceMinorType; set => m_iDeviceMinorType = value; }
        
        public bool AutoLogin { get => m_bAutoLogin; set => m_bAutoLogin = value; }
        
        public string Bssid { get => m_Bssid; set => m_Bssid = value; }
        
        public DateTime LastConnected { get => m_LastConnected; set => m_LastConnected = value; }
        
        public bool IsPersonalHotspot { get => m_bIsPersonalHotspot; set => m_bIsPersonalHotspot = value; }
        
        public bool IsDisabled { get => m_bIsDisabled; set => m_bIsDisabled = value; }
        
        public bool IsTemporarilyDisabled { get => m_bIsTemporarilyDisabled; set => m_bIsTemporarilyDisabled = value; }
        
        public string ICCID { get => m_Iccid; set => m_Iccid = value; }
        
        public string IMEI { get => m_Imei; set => m_Imei = value; }
        
        public string MEID { get => m_Meid; set => m_Meid = value; }
        
        public string PhoneNumber { get => m_PhoneNumber; set => m_PhoneNumber = value; }
        
        public DateTime LastUsedTime { get => m_LastUsedTime; set => m_LastUsedTime = value; }
        
        public string ICCIDType { get => m_IccidType; set => m_IccidType = value; }
        
        public string Operator { get => m_Operator; set => m_Operator = value; }
        
        public string Tag { get => m_Tag; set => m_Tag = value; }
        
        public string SecurityKey { get => m_securityKey; set => m_securityKey = value; }

        /// <summary>
        /// Names the table that the column lists below are stored into and read back from.
        /// </summary>
        public override string TableName => "WirelessConfiguration";

        public override DbGroup DbGroup => DbGroup.Main;

        public override KeyAbstractionType KeyAbstractionType => KeyAbstractionType.WirelessConfigurations;

        /// <summary>
        /// Columns here follow the constants in a different order than they are declared.
        /// MacAddress, the two device type columns and SecurityKey come last. Position is what
        /// pairs each name with its value. For example, entry 18 is OperatorNameColumn, and entry
        /// 18 of the value list is Operator. Adding a column means inserting at the same index in
        /// both lists.
        /// </summary>
        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
        {
            return base.GetSpecificFieldsToStore(dbEngine).Concat(new[]
            {
				ConfigurationTypeColumn,
				NameColumn,
				SecurityTypeColumn,
				HiddenColumn,
				PsmColumn,
				RfcommChannelColumn,
				AutoLoginColumn,
				BssidColumn,
				LastConnectedColumn,
				PersonalHotspotColumn,
				DisabledColumn,
				TemporarilyDisabledColumn,
				IccidColumn,
				ImeiColumn,
				MeidColumn,
				PhoneNumberColumn,
				LastUsedTimeColumn,
				OperatorNameColumn,
				IccidTypeColumn,
				TagColumn,
				MacAddressColumn,
				DeviceMajorTypeColumn,
				DeviceMinorTypeColumn,
				SecurityKeyColumn,
			});
        }

        /// <summary>
        /// This must yield exactly as many values, 24 after the base entries, in the same order as
        /// the column list. Type is passed as its Severity2 value. The loader reads it back as an
        /// int and casts it.
        /// </summary>
        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
        {
            return base.GetSpecificValuesToStore(dbEngine).Concat(new object[]
            {
				Type,
				Name,
				SecurityType,
				IsHidden,
				Psm,
				RfcommChannel,
				AutoLogin,
				Bssid,
				LastConnected,
				IsPersonalHotspot,
				IsDisabled,
				IsTemporarilyDisabled,
				ICCID,
				IMEI,
				MEID,
				PhoneNumber,
				LastUsedTime,
				Operator,
				ICCIDType,
				Tag,
				MacAddress,
				DeviceMajorType,
				DeviceMinorType,
				SecurityKey,
			});
        }
        #endregion

        /// <summary>Used only by ORM</summary>
        [Obsolete("Used only by ORM")]
        public WirelessConfiguration() { }

        /// <summary>
        /// The profile and disk ids go through SetProfileId and SetDiskId, the same calls the
        /// explicit IOrderedItem setters forward to. This keeps both paths writing the same stored
        /// ids. Every other field starts at its default (null, false, 0 or DateTime.MinValue) until
        /// it is assigned.
        /// </summary>
        public WirelessConfiguration(int podId, int artifactId, Severity2 type)
        {
            this.SetProfileId(podId);
            this.SetDiskId(artifactId);
            Type = type;
        }

        /// <summary>
        /// This fills this class's fields first and then lets the base class read its own columns.
        /// Because each read is by column name, the order of these assignments does not need to
        /// match the store lists. The additionalArg is not used here and is passed through to the
        /// base unchanged.
        /// </summary>
        protected override WirelessConfiguration InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, [CanBeNull] object additionalArg)
        {
            // A C# enum cast does not validate its input. A stored int with no matching Severity2
            // member still loads, as an unnamed value.
            Type = (Severity2)DataReaderExtensions2.GetInt(reader, ConfigurationTypeColumn);
            Name = DataReaderExtensions2.GetString(reader, NameColumn);
            SecurityType = DataReaderExtensions2.GetString(reader, SecurityTypeColumn);
            IsHidden = DataReaderExtensions2.GetBool(reader, HiddenColumn);
            Psm = DataReaderExtensions2.GetString(reader, PsmColumn);
            RfcommChannel = DataReaderExtensions2.GetInt(reader, RfcommChannelColumn);
            AutoLogin = DataReaderExtensions2.GetBool(reader, AutoLoginColumn);
            Bssid = DataReaderExtensions2.GetString(reader, BssidColumn);
            LastConnected = DataReaderExtensions2.GetDateTime(reader, LastConnectedColumn);
            IsPersonalHotspot = DataReaderExtensions2.GetBool(reader, PersonalHotspotColumn);
            IsDisabled = DataReaderExtensions2.GetBool(reader, DisabledColumn);
            IsTemporarilyDisabled = DataReaderExtensions2.GetBool(reader, TemporarilyDisabledColumn);
            ICCID = DataReaderExtensions2.GetString(reader, IccidColumn);
            IMEI = DataReaderExtensions2.GetString(reader, ImeiColumn);
            MEID = DataReaderExtensions2.GetString(reader, MeidColumn);
            PhoneNumber = DataReaderExtensions2.GetString(reader, PhoneNumberColumn);
            LastUsedTime = DataReaderExtensions2.GetDateTime(reader, LastUsedTimeColumn);
            Operator = DataReaderExtensions2.GetString(reader, OperatorNameColumn);
            ICCIDType = DataReaderExtensions2.GetString(reader, IccidTypeColumn);
            Tag = DataReaderExtensions2.GetString(reader, TagColumn);
            MacAddress = DataReaderExtensions2.GetString(reader, MacAddressColumn);
            DeviceMajorType = DataReaderExtensions2.GetInt(reader, DeviceMajorTypeColumn);
            DeviceMinorType = DataReaderExtensions2.GetInt(reader, DeviceMinorTypeColumn);
            SecurityKey = DataReaderExtensions2.GetString(reader, SecurityKeyColumn);

            // The result is whatever the base implementation returns, not necessarily this
            // instance.
            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }

        /// <summary>
        /// These IOrderedItem members forward to the generic record and parent interfaces, so
        /// both ways of reaching the ids read and write the same values.
        /// </summary>
        int IOrderedItem.GetProfileId() => this.GetProfileId();

        /// <summary>
        /// Each IOrderedItem member delegates rather than keeping a separate copy of the id. This
        /// keeps the interface view and the record view of the ids consistent.
        /// </summary>
        void IOrderedItem.SetProfileId(int podId) => this.SetProfileId(podId);

        int IOrderedItem.GetDiskId() => this.GetDiskId();

        void IOrderedItem.SetDiskId(int artifactId) => this.SetDiskId(artifactId);
    }
}
