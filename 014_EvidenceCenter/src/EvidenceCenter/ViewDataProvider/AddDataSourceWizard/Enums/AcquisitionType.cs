/*
 * Serializable acquisition kinds with explicit values 0 to 3, so reordering members keeps stored
 * numbers.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums
{
    [Serializable]
    public enum AcquisitionType
    {
        Disk = 0,
        Mobile = 1,
        Cloud = 2,
        Tableau = 3,
    }
}
