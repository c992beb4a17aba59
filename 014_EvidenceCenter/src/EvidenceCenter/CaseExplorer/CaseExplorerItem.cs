/*
 * Represents one serializable node of the case explorer tree and identifies it by packing a type
 * id and an item id into a single 64-bit key. The constructors compute UniqId from
 * KeyAbstractionTypeId and Id, and SetParentId computes ParentUniqId the same way, so both keys
 * change only through those paths. IsEquals decides identity, treating dynamic-id items by parent,
 * name, type and subtypes rather than by UniqId. IsChanged reports which displayed properties
 * differ between two versions of the same node. The Count setter tracks whether a count has been
 * supplied and whether the last assignment changed it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Fennetor.Core.DataModel.Profile;
using EvidenceCenter.Base;
using EvidenceCenter.Forms.MainForm;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.Selection;

    [Serializable]
    [DataContract]
    public class CaseExplorerItem : TreeNodeWithBasicCheckManagement, ICaseTreeNode, IArtifactsTreeNode
    {
        #region Data fields (public and constants)

        //
        // NOTE: Common items has already been serialized, any modifications requires VERSION UPDATE!
        //

        [DataMember] public int                               DiskId;
        /// <summary>
        /// Fields marked DataMember travel through data contract serialization; the unmarked ones
        /// below, such as countCalculated, countChanged and the tree links, come back at their
        /// defaults after deserialization.
        /// </summary>
        [DataMember] public string                            DisplayName = string.Empty;
        [DataMember] public HistoryType                       HistoryType;
        [DataMember] public int                               Id;
        [DataMember] public ulong                             UniqId;
        [DataMember] public ulong                             ParentUniqId;
        [DataMember] public int                               ParentKeyAbstractionSubTypeId;
        [DataMember] public HistoryType                       ParentHistoryType;
        [DataMember] public ulong                             PartitionUniqId;
        [DataMember] public ProfileHistoryStatus              HistoryStatus;
        [DataMember] public string                            StatusIconName = string.Empty;
        [DataMember] public ProfileType                       ProfileTypeId = ProfileType.Mobile;
        [DataMember] public int                               ProfileId;
        [DataMember] public int                               OriginalPartitionId;
        [DataMember] public bool                              IsHistoryType;
        [DataMember] public bool                              IsFoundFiles;
        [DataMember] public bool                              IsDynamicId;
        [DataMember] public int                               VolumeBlockSize;
        [DataMember] public long                              VolumePartitionId;
        /// <summary>
        /// Serialized, unlike the two flags that follow, so a deserialized item keeps its count but
        /// reports CountCalculated as false until Count is assigned again.
        /// </summary>
        [DataMember] private int                              count;
        private              bool                             countCalculated;
        private              bool                             countChanged;
        public               bool                             IsCollapsed;
        public               bool                             ShowChildrens;
        public               List<int>                        ContactConnectionEdgeIds;
        public               List<int>                        EdgeVertexIds;
        public               int                              VertexId;
        private              int                              parentId;
        private              int                              keyAbstractionTypeId;
        private              int                              keyAbstractionSubTypeId;
        private              int                              keyAbstractionSubType2Id;
        private              int                              parentKeyAbstractionTypeId;
        private              string                           iconName;
        private readonly     EvidenceCenter.Forms.MainForm.ItemType                      itemType;
        private readonly     string                           localizedName;
        private              SelectionTarget                  selectionTarget;
        private              IHierarchyProvider               parent;
        #endregion

        #region Accessors

        [DataMember]
        public int ParentId
        {
            get { return parentId; }
            // ParentUniqId is recomputed only by SetParentId; assigning this property alone leaves
            // it unchanged.
            set { parentId = value; }
        }

        [DataMember]
        public int KeyAbstractionTypeId
        {
            get { return keyAbstractionTypeId; }
            // UniqId is computed from this value only in the constructor, so changing it later
            // does not update UniqId.
            set { keyAbstractionTypeId = value; }
        }

        [DataMember]
        public int KeyAbstractionSubTypeId
        {
            get { return keyAbstractionSubTypeId; }
            set { keyAbstractionSubTypeId = value; }
        }

        [DataMember]
        public int KeyAbstractionSubType2Id
        {
            get { return keyAbstractionSubType2Id; }
            set { keyAbstractionSubType2Id = value; }
        }

        [IgnoreDataMember]
        [XmlIgnore]
        public EvidenceCenter.Forms.MainForm.ItemType ItemType
        {
            get { return itemType; }
        }

        /// <summary>
        /// IsChanged returns a value of this type, built by OR-ing in one member per differing
        /// property; None means no tracked property differs.
        /// </summary>
        [Flags]
        public enum ChangingType
        {
            None = 0,
            Text = 1,
            Status = 2,
            Count = 4,
            BookmarkColor = 5,
            Visibility = 6,
            NestedDatasourcesVisibility = 7
        }

        public bool CountCalculated
        {
            get { return countCalculated; }
        }

        public bool CountChanged
        {
            get { return countChanged; }
        }

        public int Count
        {
            get { return count; }
            // Any assignment marks the count as calculated, even one that repeats the current
            // value, which then leaves countChanged false.
            set
            {
                // Compared before the new value is stored, so it tells whether this assignment
                // changed the count.
                countChanged = value != count;
                SetAndNotify(ref count, value, "Count");
                countCalculated = true;
            }
        }

        [DataMember]
        public int ParentKeyAbstractionTypeId
        {
            get { return parentKeyAbstractionTypeId; }
            set { parentKeyAbstractionTypeId = value; }
        }

        [DataMember]
        public string IconName
        {
            get { return iconName; }
            set { iconName = value; }
        }

        [IgnoreDataMember]
        [XmlIgnore]
        public IMasterDetailEntity MasterDetailEntity { get; set; }

        [DataMember]
        public SelectionTarget SelectionTarget
        {
            get { return selectionTarget; }
            set { selectionTarget = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Used only for serialization
        /// </summary>
        [Obsolete("Used only for serialization")]
        public CaseExplorerItem()
        {
        }

        public CaseExplorerItem(string text, Guid treeId)
            : base(text, treeId)
        {
        }

        public CaseExplorerItem(int id, int parentId, int keyAbstractionTypeId, int keyAbstractionSubTypeId,
            string displayName, EvidenceCenter.Forms.MainForm.ItemType itemType, SelectionTarget selectionTarget = SelectionTarget.Structure)
            : this(id, parentId, keyAbstractionTypeId, keyAbstractionTypeId, keyAbstractionSubTypeId, displayName,
                itemType, selectionTarget)
        {
        }

        public CaseExplorerItem(int id, int parentId, int keyAbstractionTypeId, int parentKaTypeId,
            int keyAbstractionSubTypeId, string displayName, EvidenceCenter.Forms.MainForm.ItemType itemType = EvidenceCenter.Forms.MainForm.ItemType.Other,
            SelectionTarget selectionTarget = SelectionTarget.Structure)
        {
            Id = id;
            ParentId = parentId;
            ParentKeyAbstractionTypeId = parentKaTypeId;
            KeyAbstractionTypeId = keyAbstractionTypeId;
            KeyAbstractionSubTypeId = keyAbstractionSubTypeId;
            DisplayName = displayName;
            // The item and its parent each get a packed key from a type id and an id, so equal ids
            // under different types stay distinct.
            UniqId = CombineId(KeyAbstractionTypeId, Id);
            SetParentId(parentId, parentKaTypeId);
            SelectionTarget = selectionTarget;

            this.itemType = itemType;
        }

        /// <summary>
        /// Combine two <see cref="int"/> id in to one <see cref="ulong"/>
        /// </summary>
        public ulong CombineId(int id1, int id2)
        {
            // The first id fills the upper 32 bits and the second the lower bits; for example
            // CombineId(3, 7) is 3 * 2^32 + 7 = 12884901895.
            return ((ulong)id1 << 32) + (ulong)id2;
        }

        #endregion

        public override void SetCount(int value)
        {
            // Routes through the Count setter so the change notification and both count flags are
            // updated.
            Count = value;
        }

        public override string LocalizedName
        {
            get { return localizedName; }
        }

        [IgnoreDataMember]
        [XmlIgnore]
        public override IHierarchyProvider Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        public override string ToString()
        {
            // Produces text such as "[UniqId(Id=Id),ParentUniqId, Type] DisplayName=Name", with
            // the type id shown as its KeyAbstractionType enum value.
            return string.Format("[{0}(Id={4}),{1}, {3}] DisplayName={2}", UniqId, ParentUniqId, DisplayName,
                (KeyAbstractionType)KeyAbstractionTypeId, Id);
        }

        #region Helpers (static and extension methods)

        /// <summary>
        /// Compares item by it's fixed properties (not able to change).
        /// For the content level it compares additionally <see cref="DisplayName"/> property,
        ///   because at that level some items point to they original parent and has the same <see cref="UniqId"/>.
        /// </summary>
        public static bool IsEquals(CaseExplorerItem item1, CaseExplorerItem item2)
        {
            // Two nulls are equal; a null paired with a non-null item is not, whichever side is
            // null.
            if (item2 == null)
            {
                return item1 == null;
            }

            if (item1 == null)
            {
                return false;
            }

            // Only item1's IsDynamicId selects the path: when it is false, UniqId alone decides,
            // whatever item2's flag is.
            if (!item1.IsDynamicId)
            {
                return item1.UniqId == item2.UniqId;
            }

            // A dynamic item never equals a non-dynamic one on this path.
            if (!item2.IsDynamicId)
            {
                return false;
            }

            // For type 53 only the names are compared and ParentUniqId is ignored; for type 167
            // both must match; for any other type the parent key alone is used before the type
            // checks below.
            bool compareNameOnly = item1.KeyAbstractionTypeId == 53;
            bool result = item1.ParentUniqId == item2.ParentUniqId;

            if (compareNameOnly || item1.KeyAbstractionTypeId == 167)
            {
                bool isSameName = string.Compare(item1.DisplayName, item2.DisplayName, StringComparison.Ordinal) == 0;
                result = compareNameOnly ? isSameName : result && isSameName;
            }

            if (!result)
            {
                return false;
            }

            // The name or parent test above is chosen from item1's type, so the types must still
            // be checked to match here.
            if (item1.KeyAbstractionTypeId != item2.KeyAbstractionTypeId)
            {
                return false;
            }

            return item1.KeyAbstractionSubTypeId == item2.KeyAbstractionSubTypeId &&
                   item1.KeyAbstractionSubType2Id == item2.KeyAbstractionSubType2Id;
        }

        /// <summary>
        /// Compares item's mutable properties
        /// </summary>
        /// <returns>0 - is equals</returns>
        public ChangingType IsChanged(CaseExplorerItem itemToCheck)
        {
            ChangingType result = ChangingType.None;
            // Ordinal comparison, so a change only in letter case or culture-equivalent characters
            // counts as a text change.
            if (!StringComparer.Ordinal.Equals(DisplayName, itemToCheck.DisplayName))
            {
                result |= ChangingType.Text;
            }

            if (!StringComparer.Ordinal.Equals(BookmarkColor, itemToCheck.BookmarkColor))
            {
                result |= ChangingType.BookmarkColor;
            }

            if (IsVisible != itemToCheck.IsVisible)
            {
                result |= ChangingType.Visibility;
            }

            if (IsNestedDatasourcesHidden != itemToCheck.IsNestedDatasourcesHidden)
            {
                result |= ChangingType.NestedDatasourcesVisibility;
            }

            // A status difference is reported only when the compared item's SelectionTarget is
            // None; for any other target a differing StatusIconName is ignored.
            if (itemToCheck.SelectionTarget == SelectionTarget.None && StatusIconName != itemToCheck.StatusIconName)
            {
                result |= ChangingType.Status;
            }

            if (Count != itemToCheck.Count)
            {
                result |= ChangingType.Count;
            }

            // A node whose count goes from not calculated to calculated is flagged even when both
            // counts are zero.
            if (CountCalculated != itemToCheck.CountCalculated)
            {
                result |= ChangingType.Count;
            }

            return result;
        }

        #endregion

        #region IHierarchyProvider Members

        public override int GetHashCode()
        {
            // Hashes UniqId only, which matches IsEquals for non-dynamic items.
            return UniqId.GetHashCode();
        }

        public void SetParentId(int newParentId, int newParentKaTypeId)
        {
            ParentId = newParentId;
            ParentKeyAbstractionTypeId = newParentKaTypeId;
            // A ParentId of zero or less yields a ParentUniqId of 0; for example SetParentId(5, 2)
            // stores 2 * 2^32 + 5.
            ParentUniqId = ParentId > 0 ? CombineId(newParentKaTypeId, ParentId) : 0;
        }

        public void SetParent(CaseExplorerItem parentItem)
        {
            // Takes the parent's own id and type id, so the resulting ParentUniqId equals the
            // parent's UniqId.
            SetParentId(parentItem.Id, parentItem.KeyAbstractionTypeId);
        }

        public CaseExplorerItem GetParent()
        {
            // Builds a placeholder with an empty name, a parent id of 0 and a subtype of -1; this
            // resolves to the seven-argument constructor, so its parent type repeats
            // ParentKeyAbstractionTypeId, its ParentUniqId is 0 and, when ParentId is positive,
            // its UniqId equals this item's ParentUniqId.
            return new CaseExplorerItem(ParentId, 0, ParentKeyAbstractionTypeId, -1, string.Empty, ItemType,
                SelectionTarget.Structure);
        }

        #endregion

        public bool IsAllConversationContact()
        {
            // Both ids must match; any other subtype under the same type id returns false.
            return KeyAbstractionTypeId == 6 && KeyAbstractionSubTypeId == 31;
        }
    }
