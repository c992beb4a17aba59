/*
 * Six serializable iOS version ranges numbered implicitly 0 to 5; adding a member mid-list shifts
 * the stored values of later ones.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums
{
    [Serializable]
    public enum AppleiOsVersionType
    {
        VersionRange0,
        VersionRange1,
        VersionRange2,
        VersionRange3,
        VersionRange4,
        VersionRange5,
    }
}
