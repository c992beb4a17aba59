using System;

namespace Fennetor.IO.Handles.Native
{
    using Newtonsoft.Json;


    /// <summary>
    /// Opt-in serialization: only fields marked JsonProperty are written.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public struct LogicalDiskInfo
    {
        /// <summary>
        /// Disk name
        /// </summary>
        [JsonProperty]
        public String DiskName;
        
        /// <summary>
        /// Length of disk in bytes
        /// </summary>
        [JsonProperty]
        public Int64    DiskSize;
        /// <summary>
        /// Enums are written as numbers by default, so DeviceKind and DeviceType values must stay
        /// stable.
        /// </summary>
        [JsonProperty]
        public DeviceKind   DeviceKind;
        [JsonProperty]
        public DeviceType   DeviceType;
    }
}
