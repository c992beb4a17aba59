/*
 * Serializable mobile acquisition methods numbered implicitly by position, from None at 0 to
 * Checkm8AcquisitionBruteforce at 24. Wherever the number is what gets stored, inserting a member
 * anywhere but the end changes what previously saved values mean.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums
{
    [Serializable]
    public enum MobileAcquisitionType
    {
        None,
        AgentAcquisition,
        AgentSdCardAcquisition,
        DDAcquisition,
        AdbBackupAcquisition,
        AndroidFullLogical,
        OdinRAMAcquisition,
        MtpAcquisition,
        MTKAcquisition,
        MTKAgentAcquisitionLogicalImage,
        MTKAgentAcquisitionPhysicalImage,
        QualcommEdlAcquisition,
        KirinAcquisition,
        ScreenCapturer,
        SpreadtrumAcquisition,
        ApkDowngrade,
        AdvancedAdbAcquisition,
        ITunesAcquisition,
        SSHAcquisition,
        AgentSSHAcquisition,
        Checkm8Acquisition,
        AppleMtpAcquisition,
        AppleCrashReportsAcquisition,
        AppleScreenshotCapturerAcquisition,
        Checkm8AcquisitionBruteforce,
    }
}
