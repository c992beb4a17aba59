/*
 * Persisted settings for an item properties view. They hold a value column width, which is
 * serialized, and an IsSet flag, which is not.
 */
using System.Xml.Serialization;

using EvidenceCenter.Base.UI.Options;

namespace EvidenceCenter.PersistentOptions
{
    /// <summary>
    /// ItemPropertiesOptions class
    /// </summary>
    [System.Serializable]
    public sealed class ItemPropertiesOptions : BaseOptions
    {
        public int ValueColumnWidth;

        /// <summary>
        /// XmlIgnore keeps IsSet out of XML serialization, so after reloading it starts false.
        /// </summary>
        [XmlIgnore]
        public bool IsSet;

        /// <summary>
        /// Constructor
        /// </summary>
        public ItemPropertiesOptions() : this(false)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ItemPropertiesOptions(bool useDefOnDelete) : base(useDefOnDelete)
        {
        }

        /// <summary>
        /// Sets only the width. Chaining to this(false) passes useDefOnDelete as false to the base.
        /// </summary>
        public ItemPropertiesOptions(int valueColumnWidth) : this(false)
        {
            this.ValueColumnWidth = valueColumnWidth;
        }
    }
}
