/*
 * Abstract base for artifact records that refer to a registry item by its id, type and profile id.
 * It saves these three values as extra database columns, and restores the id and type from a data
 * reader. From those values it lazily builds the item's key abstraction through the feature
 * catalog, unless the constructor was given the item itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Registry;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel.IncidentInvestigation {
    public abstract class DerivedFromRegistryItemBase<T> : ArtifactModelBase<T>, IKeyAbstractionWithReferenceItem, IDbRecord, IDatabaseItem2, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, IAttachmentHolder
        where T : DerivedFromRegistryItemBase<T>, new() {

        #region DB field Names
        private const string DB_FIELD_ItemId = "ItemId";
        private const string DB_FIELD_ItemType = "ItemType";
        private const string DB_FIELD_ItemProfileId = "ItemProfileId";
        #endregion

        private int itemId;
        private KeyAbstractionType itemType;
        private IKeyAbstraction itemKeyAbstraction;

        [NonSerialized]
        internal string extraInfo;
        #region DB fields
        public int ItemId { get { return itemId; } set { itemId = value; } }
        public KeyAbstractionType ItemType { get { return itemType; } private set { itemType = value; } }
        #endregion
        /// <summary>
        /// ItemId stays 0 until a constructor or the reader sets it, so an unset record reports no
        /// related objects.
        /// </summary>
        public bool HasRelatedObjects => ItemId > 0;
        /// <summary>
        /// Yields exactly one object, and reading it may trigger the catalog lookup in
        /// KeyAbstraction.
        /// </summary>
        public IEnumerable<IKeyAbstraction> RelatedObjects {get {
            yield return KeyAbstraction;
        }}


        public IKeyAbstraction KeyAbstraction {
            get {
                // The first non-null result is cached, and a null result means the next call tries
                // again. Changing ItemId or ItemType later does not clear the cached value.
                return itemKeyAbstraction ?? (itemKeyAbstraction =
                           AppServices.FeatureCatalog.Create(ItemType, ItemId, ItemProfileId));
            }
        }

        public int ItemProfileId {
            // The profile id is held by the inherited ProfileRecord2, so it shares storage with that
            // base rather than having its own field.
            get { return this.GetProfileId(); }
            set { this.SetProfileId(value); }
        }

        /// <summary>
        /// These three names and the three values in GetSpecificValuesToStore are listed in the
        /// same order, so keep the two lists aligned when adding a column.
        /// </summary>
        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine) {
            return base.GetSpecificFieldsToStore(dbEngine).Concat(new[] {
                DB_FIELD_ItemId,
                DB_FIELD_ItemType,
                DB_FIELD_ItemProfileId
            });
        }

        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine) {
            return base.GetSpecificValuesToStore(dbEngine).Concat(new object[] {
                ItemId,
                ItemType,
                ItemProfileId
            });
        }

        [Obsolete("Used only by ORM")]
        protected DerivedFromRegistryItemBase() {
        }

        protected DerivedFromRegistryItemBase(IItemBase item) {
            // Caching the item itself means KeyAbstraction returns it without a catalog lookup.
            this.itemKeyAbstraction = item;

            ItemId = item.Id;
            ItemType = item.KeyAbstractionType;
            // The item must also implement IProfileItemKeyAbstraction and
            // IArtifactRecord2, or these casts throw InvalidCastException.
            ItemProfileId = ((IProfileItemKeyAbstraction)item).GetProfileId();
            IsDeleted = ((IArtifactRecord2)item).IsDeleted;
        }

        protected override T InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg) {
            // Only id and type are read here; the profile id is expected to be restored by the
            // base reader through SetProfileId.
            ItemId = DataReaderExtensions2.GetInt(reader, DB_FIELD_ItemId);
            // The enum is stored as its integer value, so renumbering KeyAbstractionType members
            // would misread saved rows.
            ItemType = (KeyAbstractionType)DataReaderExtensions2.GetInt(reader, DB_FIELD_ItemType);

            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }

        /// <summary>
        /// Inside these explicit interface methods, this.GetProfileId() resolves to the class or
        /// extension method rather than back to the interface member, so it does not recurse.
        /// </summary>
        int IOrderedItem.GetProfileId() {
            return this.GetProfileId();
        }

        void IOrderedItem.SetProfileId(int value) {
            this.SetProfileId(value);
        }

        int IOrderedItem.GetDiskId() {
            return this.GetDiskId();
        }

        void IOrderedItem.SetDiskId(int value) {
            this.SetDiskId(value);
        }
    }
}
