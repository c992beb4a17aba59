using System;
using EvidenceCenter.Base.Time;

namespace ForensicCarver.KeyAbstractions.Data
{
    public sealed partial class DataAbstraction
    {
        /// <summary>
        /// The one shared instance of the value normalizer GetFieldValues applies.
        /// </summary>
        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// An unset (default) date becomes null, so it shows and is searched as an empty
            /// value; every other value is passed on as it is.
            /// </summary>
            public object NormalizeDateValue(object value)
            {
                if (value is DateTime time && TimeFormatHelper.IsDefault(time))
                {
                    return null;
                }
                return value;
            }
        }
    }
}
