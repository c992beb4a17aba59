/*
 * Builds a registry item from one key record, naming it after the last segment of the key path and
 * storing each supplied field as a column value.
 */
using EvidenceCenter.Base.Registry;
using System;
using System.Linq;

namespace EvidenceCenter.DataModel.Registry
{
    public sealed class AmcacheItem : ItemBase
    {
        /// <summary>
        /// Marked NonSerialized, so its value is not carried through runtime serialization of the
        /// object.
        /// </summary>
        [NonSerialized]
        internal string TransientNote;

        /// <summary>
        /// Returns an ItemBase tagged ArtifactKind.Kind50 that carries the given sourceId and
        /// recordId along with the key path and write time.
        /// </summary>
        public static ItemBase CreateItem(string keyPath, DateTime lastWriteTime, string value, string applicationId, string fileId, string versionId, string productId, string publisher, string lowerCaseLongPath, string hash, string fileVersion, ulong? isOsComponent, long sourceId, long recordId)
        {
            string[] pathParts = keyPath.Split('\\');
            if (!pathParts.Any())
            {
                return null;
            }

            ItemBase itemBase = new ItemBase(keyPath, lastWriteTime, ArtifactKind.Kind50, sourceId, recordId);
            // For a key path "A\B\C" the name column gets "C"; a path without backslashes keeps
            // the whole path as the name.
            itemBase.SetColumnValue(RegistryColumnId.RegItemName, pathParts.Last());
            itemBase.SetColumnValue(RegistryColumnId.RegItemValue, value);
            itemBase.SetColumnValue(RegistryColumnId.ApplicationId, applicationId);
            itemBase.SetColumnValue(RegistryColumnId.FileId, fileId);
            itemBase.SetColumnValue(RegistryColumnId.VersionId, versionId);
            itemBase.SetColumnValue(RegistryColumnId.ProductId, productId);
            itemBase.SetColumnValue(RegistryColumnId.Publisher, publisher);
            itemBase.SetColumnValue(RegistryColumnId.LowerCaseLongPath, lowerCaseLongPath);
            itemBase.SetColumnValue(RegistryColumnId.Hash, hash);
            itemBase.SetColumnValue(RegistryColumnId.FileVersion, fileVersion);
            // A null flag or zero stores false; any nonzero value, such as 1, stores true.
            itemBase.SetBoolValue(RegistryColumnId.IsOSComponent, isOsComponent.HasValue && isOsComponent.Value != 0UL);
            return itemBase;
        }
    }
}
