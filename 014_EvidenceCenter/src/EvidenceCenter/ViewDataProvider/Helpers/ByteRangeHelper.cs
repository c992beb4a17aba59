/*
 * Converts between raw byte counts and a number plus unit for display and input. Reading a value
 * picks the largest unit among GB, MB and KB (powers of 1024) that divides it exactly, or bytes
 * otherwise. Writing multiplies the number by the unit's factor, so a pair produced by the first
 * method maps back to the same byte count.
 */
using System;
using EvidenceCenter.ViewDataProvider.Enums;

namespace EvidenceCenter.ViewDataProvider.Helpers
{
    public static class ByteRangeHelper
    {
        public static Tuple<long, UnitOfInformationType> GetNumberForUIAndCorrespondingUnit(long value)
        {
            long mod, gb, mb, kb;
            if (value == 0) return Tuple.Create(value, UnitOfInformationType.B);

            gb = Math.DivRem(value, 1073741824, out mod);

            // Only exact multiples move to a larger unit. For example, 3145728 leaves a GB
            // remainder but gives (3, MB), while 1536 fails every check and stays (1536, B).
            if (mod == 0)
            {
                return Tuple.Create(gb, UnitOfInformationType.GB);
            }

            mb = Math.DivRem(value, 1048576, out mod);

            if (mod == 0)
            {
                return Tuple.Create(mb, UnitOfInformationType.MB);
            }

            kb = Math.DivRem(value, 1024, out mod);

            if (mod == 0)
            {
                return Tuple.Create(kb, UnitOfInformationType.KB);
            }

            return Tuple.Create(value, UnitOfInformationType.B);
        }

        public static long ByteValueByCombinationOfInputNumberAndUnit(long value, UnitOfInformationType selectedUnit)
        {
            switch (selectedUnit)
            {
                case UnitOfInformationType.GB:
                    return value * 1073741824;
                case UnitOfInformationType.MB:
                    return value * 1048576;
                case UnitOfInformationType.KB:
                    return value * 1024;
                case UnitOfInformationType.B:
                    return value;
                // Any unit not listed here is treated as plain bytes.
                default:
                    return value;
            }
        }
    }
}
