/*
 * Creates a service artifact as an ItemBase tagged Kind49, storing the service name, file path and
 * service library. It also sets a flag for whether the name appears in a whitelist read from a
 * text resource. The list is loaded on first access and then kept in a static field.
 */
using System;

using EvidenceCenter.Database;
using EvidenceCenter.Base.Registry;
using EvidenceCenter.DataModel;

namespace EvidenceCenter.DataModel.Registry
{
    public sealed  class ServiceItem : ItemBase
    {

        [NonSerialized]
        internal string rawServiceName;

        private const string ServicesWhiteListResource = "ServicesWhiteListNames.txt";

        private static string[] m_ServicesWhiteList;

        internal static string[] ServicesWhiteList
        {
            get
            {
                // The first read loads the resource and caches the array, and later reads return
                // that cached array.
                return m_ServicesWhiteList ?? (m_ServicesWhiteList = WhiteListLoader.LoadWhiteList(ServicesWhiteListResource));
            }
        }


        public static ItemBase CreateServiceItem(string profileId, string serviceName, string profileUin, DateTime createTime,
                                    string fileName, string serviceLibrary, long parentId, long id)

        {
            ItemBase itemBase = new ItemBase(profileId, createTime, ArtifactKind.Kind49, parentId, id);

            itemBase.SetColumnValue(RegistryColumnId.RegItemName, serviceName);
            itemBase.SetColumnValue(RegistryColumnId.Filepath, fileName);
            itemBase.SetColumnValue(RegistryColumnId.ServiceLibrary, serviceLibrary);
            // The match is ordinal and ignores case, so "abc" matches "ABC". A null or empty name
            // gives false without reading the whitelist.
            itemBase.SetBoolValue(RegistryColumnId.IsSolitaryInBackground, string.IsNullOrEmpty(serviceName) ? false : Array.Exists(ServicesWhiteList, (string serviceNameWL) => string.Compare(serviceName, serviceNameWL, StringComparison.OrdinalIgnoreCase) == 0));
            return itemBase;
        }
    }
}
