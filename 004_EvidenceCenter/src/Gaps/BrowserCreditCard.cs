using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel.Browser
{
    /// <summary>
    /// A payment card a browser saved for form filling, kept in the CreditCard table under its
    /// browser profile.
    /// </summary>
    public sealed class BrowserCreditCard : ArtifactModelBase<BrowserCreditCard>, IBrowserCreditCard, ICreditCard, IBrowserArtifact
    {
        public string Cvv { get; set; }

        public string Address { get; set; }

        public string CardName { get; set; }

        public string CardNumber { get; set; }

        public string Account { get; set; }

        public DateTime ExpirationDateUtc { get; set; }

        public DateTime CreatedDateUtc { get; set; }

        public string Cardholder { get; set; }

        public BrowserType BrowserType { get; set; }

        public BrowserArtifactType ArtifactType => BrowserArtifactType.CreditCard;

        public override string TableName => "CreditCard";

        public override DbGroup DbGroup => DbGroup.Main;

        public override KeyAbstractionType KeyAbstractionType => KeyAbstractionType.BrowserCreditCard;

        /// <summary>
        /// The names pair by position with the values below.
        /// </summary>
        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine) => base.GetSpecificFieldsToStore(dbEngine).Concat(new[] { "Cvv", "Address", "CardName", "CardNumber", "Account", "ExpirationDateUtc", "CreatedDateUtc", "Cardholder", "ArtifactTypeId", "BrowserType" });

        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine) => base.GetSpecificValuesToStore(dbEngine).Concat(new object[] { Cvv, Address, CardName, CardNumber, Account, ExpirationDateUtc, CreatedDateUtc, Cardholder, ArtifactType, BrowserType });

        protected override BrowserCreditCard InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            Cvv = DataReaderExtensions2.GetString(reader, "Cvv");
            Address = DataReaderExtensions2.GetString(reader, "Address");
            CardName = DataReaderExtensions2.GetString(reader, "CardName");
            CardNumber = DataReaderExtensions2.GetString(reader, "CardNumber");
            Account = DataReaderExtensions2.GetString(reader, "Account");
            ExpirationDateUtc = DataReaderExtensions2.GetDateTime(reader, "ExpirationDateUtc");
            CreatedDateUtc = DataReaderExtensions2.GetDateTime(reader, "CreatedDateUtc");
            Cardholder = DataReaderExtensions2.GetString(reader, "Cardholder");
            BrowserType = (BrowserType)DataReaderExtensions2.GetInt(reader, "BrowserType");
            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }
    }
}
