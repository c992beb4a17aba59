using System;
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.Database;

namespace Fennetor.Search.DataModel
{
    /// <summary>
    /// One artifact found for a cross-case alert index entry (a matched e-mail, phone or search
    /// term), stored in the CrossCaseAlertIndexItem table under its AlertIndexId.
    /// </summary>
    public sealed class CrossCaseAlertIndexItem : IDbRecord, ICrossCaseAlertIndexItem
    {
        public const string CrossCaseAlertIndexItemTable = "CrossCaseAlertIndexItem";

        /// <summary>Two entries are the same found result when they name the same item of the same case and search hit.</summary>
        public static readonly IEqualityComparer<CrossCaseAlertIndexItem> FoundResultComparer = new FoundResultEqualityComparer();

        public int Id { get; set; }

        public int AlertIndexId { get; set; }

        public KeyAbstractionType ItemType { get; set; }

        public int ItemId { get; set; }

        public int ProfileId { get; set; }

        public int DiskId { get; set; }

        public int SearchItemId { get; set; }

        public Guid CaseGuid { get; set; }

        public DeletedStatus IsDeleted { get; set; }

        public string NotStoredArtifactPath { get; set; }

        public string TextSnippet { get; set; }

        public int TextPositionInSnippet { get; set; }

        public int TextLength { get; set; }

        /// <summary>The stored item the alert was found in, looked up by its type, id and profile.</summary>
        public IKeyAbstraction KeyAbstraction => AppServices.FeatureCatalog.Create(ItemType, ItemId, ProfileId);

        public KeyAbstractionType KeyAbstractionType => KeyAbstractionType.CrossCaseAlertIndex;

        /// <summary>The profile of the found item, looked up by ProfileId.</summary>
        public IProfile Profile => AppServices.FeatureCatalog.Create(KeyAbstractionType.Profile, ProfileId, -1) as IProfile;

        public IVolumeInfo ArtifactPath { get; set; }

        ISourceCatalog IArtifactRecord2.NotStoredArtifactPath { get; set; }

        public int[] BookmarkIds { get; set; }

        /// <summary>Bookmarks are saved in the cross-case database, where the items are stored.</summary>
        public void Rebuild() => BookmarkExtensions.SaveArtifactToStore(this, AppServices.GetTimelineFilter());

        int IOrderedItem.GetProfileId() => ProfileId;

        void IOrderedItem.SetProfileId(int id) => ProfileId = id;

        int IOrderedItem.GetDiskId() => DiskId;

        void IOrderedItem.SetDiskId(int id) => DiskId = id;

        public string TableName => CrossCaseAlertIndexItemTable;

        public string SliceCriterion => "Id = @Id";

        public string IdNameQualified => TableName + ".Id";

        public IList<string> GetFieldsToLoad(DbEngine dbEngine)
        {
            return EnumerableExtensions.AppendToArray(GetFieldsToStore(dbEngine), "Id");
        }

        public IList<string> GetFieldsToStore(DbEngine dbEngine)
        {
            return new[]
            {
                "AlertIndexId", "OriginalItemId", "OriginalItemTypeId", "ProfileId", "DiskId", "SearchItemId",
                "CaseGuid", "IsDeleted", "ArtifactPath", "TextSnippet", "TextPositionInSnippet", "TextLength"
            };
        }

        public IList<object> GetValuesToStore(DbEngine dbEngine)
        {
            // Order must match GetFieldsToStore.
            return new object[]
            {
                AlertIndexId, ItemId, (int)ItemType, ProfileId, DiskId, SearchItemId,
                CaseGuid.ToString(), (int)IsDeleted, NotStoredArtifactPath, TextSnippet, TextPositionInSnippet, TextLength
            };
        }

        private sealed class FoundResultEqualityComparer : IEqualityComparer<CrossCaseAlertIndexItem>
        {
            public bool Equals(CrossCaseAlertIndexItem x, CrossCaseAlertIndexItem y)
            {
                if (ReferenceEquals(x, y))
                    return true;
                if (x == null || y == null)
                    return false;
                return x.CaseGuid == y.CaseGuid && x.ItemType == y.ItemType && x.ItemId == y.ItemId && x.SearchItemId == y.SearchItemId;
            }

            public int GetHashCode(CrossCaseAlertIndexItem obj)
            {
                unchecked
                {
                    int hash = obj.CaseGuid.GetHashCode();
                    hash = hash * 31 + (int)obj.ItemType;
                    hash = hash * 31 + obj.ItemId;
                    return hash * 31 + obj.SearchItemId;
                }
            }
        }
    }
}
