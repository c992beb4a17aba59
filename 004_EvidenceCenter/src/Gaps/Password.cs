using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel.Browser
{
    /// <summary>
    /// A password a browser saved for a site, kept in the Password table under its browser profile.
    /// </summary>
    public sealed class Password : ArtifactModelBase<Password>, IBrowserPassword
    {
        public string Hostname { get; set; }

        public string Login { get; set; }

        public string PasswordField { get; set; }

        public string PassPhrase { get; set; }

        public string UserNameField { get; set; }

        public bool Decrypted { get; set; }

        public DateTime? CreatedTimeUtc { get; set; }

        public DateTime? LastUsedTimeUtc { get; set; }

        public DateTime? ChangedTimeUtc { get; set; }

        public int AccessCount { get; set; }

        public BrowserType BrowserType { get; set; }

        public BrowserArtifactType ArtifactType => BrowserArtifactType.Password;

        public override string TableName => "Password";

        public override DbGroup DbGroup => DbGroup.Main;

        public override KeyAbstractionType KeyAbstractionType => KeyAbstractionType.BrowserPassword;

        /// <summary>
        /// The names pair by position with the values below.
        /// </summary>
        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine) => base.GetSpecificFieldsToStore(dbEngine).Concat(new[] { "Hostname", "Login", "PasswordField", "PassPhrase", "UserNameField", "Decrypted", "CreatedTimeUtc", "LastUsedTimeUtc", "ChangedTimeUtc", "AccessCount", "ArtifactTypeId", "BrowserType" });

        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine) => base.GetSpecificValuesToStore(dbEngine).Concat(new object[] { Hostname, Login, PasswordField, PassPhrase, UserNameField, Decrypted, CreatedTimeUtc, LastUsedTimeUtc, ChangedTimeUtc, AccessCount, ArtifactType, BrowserType });

        protected override Password InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            Hostname = DataReaderExtensions2.GetString(reader, "Hostname");
            Login = DataReaderExtensions2.GetString(reader, "Login");
            PasswordField = DataReaderExtensions2.GetString(reader, "PasswordField");
            PassPhrase = DataReaderExtensions2.GetString(reader, "PassPhrase");
            UserNameField = DataReaderExtensions2.GetString(reader, "UserNameField");
            Decrypted = DataReaderExtensions2.GetBool(reader, "Decrypted");
            CreatedTimeUtc = DataReaderExtensions2.GetNullableDateTime(reader, "CreatedTimeUtc");
            LastUsedTimeUtc = DataReaderExtensions2.GetNullableDateTime(reader, "LastUsedTimeUtc");
            ChangedTimeUtc = DataReaderExtensions2.GetNullableDateTime(reader, "ChangedTimeUtc");
            AccessCount = DataReaderExtensions2.GetInt(reader, "AccessCount");
            BrowserType = (BrowserType)DataReaderExtensions2.GetInt(reader, "BrowserType");
            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }
    }
}
