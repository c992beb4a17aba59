/*
 * Serializable Android connection kinds with explicit values; None is 0, so an unset field reads
 * as None.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums
{
    [Serializable]
    public enum AndroidConnectionType
    {
        None = 0,
        ADB = 1,
        Odin = 2,
        Mtp = 3,
        Mtk = 4,
        Qualcomm = 5,
        Spreadtrum = 6,
        HuaweiCOMPort = 7,
    }
}
