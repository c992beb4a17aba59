using System;

namespace EvidenceCenter.Base.Time
{
    /// <summary>
    /// The Unix time origin, in UTC and as a local wall-clock time, and the unset date.
    /// </summary>
    public static partial class TimeFormatHelper
    {
        public static readonly DateTime OriginUtc = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static readonly DateTime OriginLocal = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Local);

        /// <summary>
        /// The value of a date that was never set.
        /// </summary>
        public static readonly DateTime DefaultDateTime = default(DateTime);

        public static bool IsDefault(DateTime? value) => !value.HasValue || value.Value == DefaultDateTime;
    }
}
