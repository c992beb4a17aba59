/*
 * Collects disk details as a display name plus a string-to-string property map, turning each
 * supplied value into text before storing it. Every Add helper writes through Properties into the
 * same dictionary, so a later call with an existing key replaces the earlier value.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Fennetor.Core.DataModel.Disk;

namespace Fennetor.IO
{
    public class PlainDiskInformation : IDiskInformation
    {
        /// <summary>
        /// Created empty by the parameterless constructor; the other constructor replaces it with
        /// its own copy.
        /// </summary>
        private readonly IDictionary<string, string> properties = new Dictionary<string, string>();

        public string DisplayName { get; set; }

        /// <summary>
        /// Always empty; the phone number is never stored.
        /// </summary>
        public string PhoneNumber => "";

        public IDictionary<string, string> Properties => properties;

        public PlainDiskInformation() {}

        public PlainDiskInformation(string displayName, IReadOnlyDictionary<string, string> properties)
        {
            DisplayName = displayName;
            // Copies the entries, so later changes to the caller's dictionary do not show up here.
            // A null argument makes ToDictionary throw.
            this.properties = properties.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
        }

        public void AddNotEmpty(string propertyKey, string propertyValue)
        {
            // Null and empty strings are skipped, and any value already under the key is kept.
            if (string.IsNullOrEmpty(propertyValue)) return;
            Properties[propertyKey] = propertyValue;
        }

        public void AddNotEmpty<T>(string propertyKey, IList<T> propertyValue)
        {
            if (propertyValue == null || propertyValue.Count == 0) return;
            // Null or empty lists leave the map unchanged; otherwise the items are joined, so [1,
            // 2] becomes "1; 2".
            Properties[propertyKey] = string.Join("; ", propertyValue);
        }

        public void Add(string propertyKey, long propertyValue)
        {
            // InvariantCulture keeps the number free of culture-specific formatting.
            Properties[propertyKey] = propertyValue.ToString(CultureInfo.InvariantCulture);
        }

        public void Add(string propertyKey, System.Guid guidValue)
        {
            // Format "N" gives 32 hex digits with no hyphens.
            Properties[propertyKey] = guidValue.ToString("N");
        }
    }
}
