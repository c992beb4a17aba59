/*
 * Mobile device families; None is 0 and so the default when no type is set.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums
{
    [Serializable]
    public enum MobileDeviceType
    {
        None,
        Android,
        Apple,
        Mtp,
        Mtk,
    }
}
