/*
 * Holds the fields common to payment artifacts and maps them to the Payment table in the main
 * database group. Each subclass supplies an ArtifactType, which is stored in ArtifactTypeId and
 * also used as the slice criterion, so one table holds several payment kinds. Saving appends five
 * columns and values after those of ArtifactModelBase, and loading fills the same fields by column
 * name before passing the reader on.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel.ApplicationData
{
    /// <summary>
    /// T is the concrete subclass itself, so InitializeSpecificByReader can return the derived
    /// type, and new() forces each subclass to offer a parameterless constructor.
    /// </summary>
    public abstract class PaymentBase<T> : ArtifactModelBase<T> where T : PaymentBase<T>, new()
    {
        private const string NameColumn = "Name";
        private const string AmountColumn = "Amount";
        private const string AccountColumn = "Account";
        private const string ProviderColumn = "Provider";
        private const string ArtifactTypeIdColumn = "ArtifactTypeId";

        [NonSerialized]
        internal string tag;

        #region Поля

        #region Номер счета

        /// <summary>
        /// Account, Provider and Amount have private setters, so outside construction only
        /// InitializeSpecificByReader changes them.
        /// </summary>
        private string _account;
        public string Account
        {
            get { return _account; }
            private set { _account = value; }
        }

        #endregion

        #region Контрагент

        public abstract string Sender { get; set; }
        public abstract string Recipient { get; set; }

        #endregion

        #region Имя получателя

        private string _name;
        /// <summary>
        /// The setter is protected so subclasses can write it; BlockchainPayment.Block reads and
        /// writes through this property.
        /// </summary>
        public string Name
        {
            get { return _name; }
            protected set { _name = value; }
        }

        #endregion

        #region Название провайдера

        private string _provider;
        public string Provider
        {
            get { return _provider; }
            private set { _provider = value; }
        }

        #endregion

        #region Сумма

        /// <summary>
        /// Kept as a string and stored as given, so no numeric format is enforced here.
        /// </summary>
        private string _amount;
        public string Amount
        {
            get { return _amount; }
            private set { _amount = value; }
        }

        #endregion

        #region Тип артефакта

        protected abstract ArtifactKind ArtifactType { get; }

        #endregion

        #endregion

        public sealed override string TableName
        {
            get { return "Payment"; }
        }

        public sealed override DbGroup DbGroup
        {
            get { return DbGroup.Main; }
        }

        /// <summary>
        /// Builds an SQL equality between ArtifactTypeId and the subclass's ArtifactType through
        /// the primary filter's expression helper, so queries see only rows of one payment kind.
        /// </summary>
        public sealed override string ModelSliceCriterion
        {
            get { return AppServices.GetPrimaryFilter().SqlExpression.Equal(ArtifactTypeIdColumn, ArtifactType); }
        }

        #region Методы

        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
        {
            // The index comments mark positions that must line up with GetSpecificValuesToStore,
            // with ArtifactTypeIdColumn last in both.
            return base.GetSpecificFieldsToStore(dbEngine).Concat
            (
                new[]
                {
                    AccountColumn,          // 0
                    NameColumn,             // 1
                    ProviderColumn,         // 2
                    AmountColumn,           // 3
                    ArtifactTypeIdColumn    // 4
                }
            );
        }

        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
        {
            return base.GetSpecificValuesToStore(dbEngine).Concat
            (
                new object[]
                {
                    Account,          // 0
                    Name,             // 1
                    Provider,         // 2
                    Amount,           // 3
                    ArtifactType      // 4
                }
            );
        }

        [Obsolete("Used only by ORM")]
        protected PaymentBase() { }

        /// <summary>
        /// profile must not be null, since its DiskId is read here.
        /// </summary>
        protected PaymentBase(IProfile profile, string account, string name, string provider, string amount)
        {
            Profile = profile;
            this.SetDiskId(profile.DiskId);
            this.Account = account;
            this.Name = name;
            this.Provider = provider;
            this.Amount = amount;
        }

        protected override T InitializeSpecificByReader(DbEngine dbEngine, System.Data.IDataReader reader, object additionalArg)
        {
            // ArtifactTypeId is written but not read back, because the kind comes from the
            // concrete T's ArtifactType.
            Amount = DataReaderExtensions2.GetString(reader, AmountColumn);
            Provider = DataReaderExtensions2.GetString(reader, ProviderColumn);
            Name = DataReaderExtensions2.GetString(reader, NameColumn);
            Account = DataReaderExtensions2.GetString(reader, AccountColumn);

            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }

        #endregion
    }
}
