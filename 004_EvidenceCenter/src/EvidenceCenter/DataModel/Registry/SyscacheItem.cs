/*
 * Creates a cache-record artifact as an ItemBase tagged Kind51 and names it after the last
 * backslash-separated segment of profileId. Application and file ids are always written, while
 * last-executed time and run count are written only when present.
 */
using System;
using System.Linq;

using EvidenceCenter.Database;
using EvidenceCenter.Base.Registry;
using EvidenceCenter.DataModel;

namespace EvidenceCenter.DataModel.Registry
{
    public sealed class SyscacheItem : ItemBase
    {
        [NonSerialized]
        internal string rawCachePath;

        public static ItemBase CreateSyscacheItem(string profileId, DateTime createTime,
                                    string applicationId, string fileid,
                                    DateTime? lastExecutedTime, long? runCount,
                                    long parentId, long id)

        {
            ItemBase itemBase = new ItemBase(profileId, createTime, ArtifactKind.Kind51, parentId, id);
            // For "a\b\c" the name becomes "c", and an id with no backslash is used whole.
            string[] array = profileId.Split('\\');
            if (!array.Any())
                return null;

            itemBase.SetColumnValue(RegistryColumnId.RegItemName, array.Last());
            if (lastExecutedTime.HasValue)
                itemBase.SetDateTimeValue(RegistryColumnId.LastExecutedTimeUtc, lastExecutedTime.Value);
            // The run count is stored as text, so 5 becomes "5", and it is left unset when no
            // count is given.
            if (runCount.HasValue)
                itemBase.SetColumnValue(RegistryColumnId.RunCount, runCount.Value.ToString());
            itemBase.SetColumnValue(RegistryColumnId.ApplicationId, applicationId);
            itemBase.SetColumnValue(RegistryColumnId.FileId, fileid);
            return itemBase;
        }
    }
}
