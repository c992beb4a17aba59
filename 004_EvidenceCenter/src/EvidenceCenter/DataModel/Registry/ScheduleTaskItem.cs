/*
 * Builds a scheduled-task artifact as a plain ItemBase tagged Kind52 by copying the supplied task
 * fields into registry columns. The item's display name comes from GetFileName, which keeps only
 * the text after the last backslash of the registry value and falls back to the whole value when
 * there is no usable segment. The last-executed time is written only when one is supplied.
 */
using System;

using EvidenceCenter.Database;
using EvidenceCenter.Base.Registry;
using EvidenceCenter.DataModel;

namespace EvidenceCenter.DataModel.Registry
{
    public sealed  class ScheduleTaskItem : ItemBase
    {
        [NonSerialized]
        internal string rawTaskText;


        public static ItemBase CreateScheduleTaskItem(string profileId, string profileUin, DateTime createTime,
                                    long parentId, long id,
                                    string regItemValue, string hash, string versionid,
                                    string plID, string source, string author,
                                    string description, string uRI, string securityDescriptor,
                                    string actions, DateTime? lastExecutedTime, string schema,
                                    string data, string date, string comments, string dateUpdated,
                                    string prefetch, string lastFolder, string link)
        {

            // The factory returns a base ItemBase tagged Kind52, not a ScheduleTaskItem instance.
            ItemBase itemBase = new ItemBase(profileId, createTime, ArtifactKind.Kind52, parentId, id);

            // For example, "Tasks\Backup\Nightly" gives the name "Nightly".
            itemBase.SetColumnValue(RegistryColumnId.RegItemName, GetFileName(regItemValue));
            itemBase.SetColumnValue(RegistryColumnId.ProfileUin, profileUin);
            itemBase.SetColumnValue(RegistryColumnId.RegItemValue, regItemValue);
            itemBase.SetColumnValue(RegistryColumnId.Hash, hash);
            itemBase.SetColumnValue(RegistryColumnId.VersionId, versionid);
            itemBase.SetColumnValue(RegistryColumnId.Source, source);
            itemBase.SetColumnValue(RegistryColumnId.Author, author);
            itemBase.SetColumnValue(RegistryColumnId.Description, description);
            itemBase.SetColumnValue(RegistryColumnId.URI, uRI);
            itemBase.SetColumnValue(RegistryColumnId.SecurityDescriptor, securityDescriptor);
            itemBase.SetColumnValue(RegistryColumnId.Actions, actions);
            // With no time supplied, LastExecutedTimeUtc is left unset rather than written as a
            // default date.
            if (lastExecutedTime.HasValue)
                itemBase.SetDateTimeValue(RegistryColumnId.LastExecutedTimeUtc, lastExecutedTime.Value);
            itemBase.SetColumnValue(RegistryColumnId.Schema, schema);
            itemBase.SetColumnValue(RegistryColumnId.Data, data);
            itemBase.SetColumnValue(RegistryColumnId.Date, date);

            return itemBase;
        }

        private static string GetFileName(string value)
        {
            // A null or empty value gives an empty name, never null.
            if (string.IsNullOrEmpty(value))
                return string.Empty;

            int lastIndexOf = value.LastIndexOf('\\');
            // If there is no backslash (-1), or only one at index 0, the whole value is returned,
            // so "\Nightly" stays "\Nightly".
            if (lastIndexOf <= 0)
                return value;

            // If the backslash is the last character, the whole value is returned, because
            // Substring would give an empty name; "Tasks\" stays "Tasks\".
            if (lastIndexOf >= value.Length - 1)
                return value;

            // For "A\B\C", the last backslash is at index 3, so "C" is returned.
            return value.Substring(lastIndexOf + 1);
        }
    }
}
