/*
 * Binary size units and default bounds for a size range filter.
 */
namespace EvidenceCenter.ViewDataProvider.Helpers
{
    public static class SizeRangeFilterConstants
    {
        public const long BytesInKilobytes = 1024;
        public const long BytesInMegabytes = BytesInKilobytes * 1024;
        public const long BytesInGigabytes = BytesInMegabytes * 1024;
        public const long DefaultMaxInput = BytesInKilobytes * 1000;
        public const long DefaultMin = 0;
        /// <summary>
        /// 1,024,000 × 1,073,741,824 = 1,099,511,627,776,000 bytes, well inside the range of long.
        /// </summary>
        public const long DefaultMaxInBytes = DefaultMaxInput * BytesInGigabytes;
    }
}
