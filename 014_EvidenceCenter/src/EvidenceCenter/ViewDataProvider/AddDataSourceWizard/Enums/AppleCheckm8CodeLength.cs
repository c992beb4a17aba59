/*
 * Code lengths whose values equal the digit count, so (int)SixDigits is 6.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums
{
    [Serializable]
    public enum AppleCheckm8CodeLength
    {
        FourDigits = 4,
        SixDigits = 6,
    }
}
