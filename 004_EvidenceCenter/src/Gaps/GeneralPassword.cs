using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel.Profiles
{
    /// <summary>
    /// A keychain password entry, kept in the GeneralPassword table under its keychain profile.
    /// </summary>
    public sealed class GeneralPassword : ArtifactModelBase<GeneralPassword>, IGeneralPassword
    {
        public DateKind PasswordType { get; set; }

        public string Class { get; set; }

        public string Account { get; set; }

        public string Service { get; set; }

        public string EntitlementGroup { get; set; }

        public string PasswordString { get; set; }

        public string PasswordBase64String { get; set; }

        public string PasswordHexString { get; set; }

        public DateTime CreationDate { get; set; }

        public DateTime ModificationDate { get; set; }

        public string GenericFieldBase64String { get; set; }

        public override string TableName => "GeneralPassword";

        public override DbGroup DbGroup => DbGroup.Main;

        public override KeyAbstractionType KeyAbstractionType => KeyAbstractionType.GeneralPasswords;

        /// <summary>
        /// The names pair by position with the values below.
        /// </summary>
        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine) => base.GetSpecificFieldsToStore(dbEngine).Concat(new[] { "PasswordType", "Class", "Account", "Service", "EntitlementGroup", "PasswordString", "PasswordBase64String", "PasswordHexString", "CreationDate", "ModificationDate", "GenericFieldBase64String" });

        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine) => base.GetSpecificValuesToStore(dbEngine).Concat(new object[] { PasswordType, Class, Account, Service, EntitlementGroup, PasswordString, PasswordBase64String, PasswordHexString, CreationDate, ModificationDate, GenericFieldBase64String });

        protected override GeneralPassword InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            PasswordType = (DateKind)DataReaderExtensions2.GetInt(reader, "PasswordType");
            Class = DataReaderExtensions2.GetString(reader, "Class");
            Account = DataReaderExtensions2.GetString(reader, "Account");
            Service = DataReaderExtensions2.GetString(reader, "Service");
            EntitlementGroup = DataReaderExtensions2.GetString(reader, "EntitlementGroup");
            PasswordString = DataReaderExtensions2.GetString(reader, "PasswordString");
            PasswordBase64String = DataReaderExtensions2.GetString(reader, "PasswordBase64String");
            PasswordHexString = DataReaderExtensions2.GetString(reader, "PasswordHexString");
            CreationDate = DataReaderExtensions2.GetDateTime(reader, "CreationDate");
            ModificationDate = DataReaderExtensions2.GetDateTime(reader, "ModificationDate");
            GenericFieldBase64String = DataReaderExtensions2.GetString(reader, "GenericFieldBase64String");
            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }
    }
}
