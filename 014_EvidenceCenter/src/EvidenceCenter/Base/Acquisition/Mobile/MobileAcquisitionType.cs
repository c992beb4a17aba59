namespace EvidenceCenter.Base.Acquisition.Mobile
{
    /// <summary>
    /// Mobile acquisition methods as the acquisition engine knows them. The members up to
    /// Checkm8AcquisitionBruteforce keep the numbers of the wizard's own MobileAcquisitionType, so a
    /// value can be cast from one to the other; several of them are spelled differently there.
    /// The members after it give the other spellings their callers use the same numbers.
    /// </summary>
    public enum MobileAcquisitionType
    {
        None,
        AgentAcquisition,
        AgentSDCardAcquisition,
        DDAcquisition,
        AdbBackupAcquisition,
        AndroidFullLogical,
        OdinRAMAcquisition,
        MTPAcquisition,
        MTKAcquisition,
        MTKAgentAcquisitionLogicalImage,
        MTKAgentAcquisitionPhysicalImage,
        QualcommEDLAcquisition,
        KirinAcquisition,
        ScreenCapturer,
        SpreadtrumAcquisition,
        ApkDowngrade,
        AdvancedDroidTools,
        iTunes,
        SSHAcquisition,
        AgentSSHAcquisition,
        Checkm8Acquisition,
        AppleMtpAcquisition,
        AppleCrashReportsAcquisition,
        AppleScreenshotCapturerAcquisition,
        Checkm8AcquisitionBruteforce,
        AgentIosAcquisition,
        AgentSdCardAcquisition = AgentSDCardAcquisition,
        MtpAcquisition = MTPAcquisition,
        MTKAgentAcquisitionLogicalDump = MTKAgentAcquisitionLogicalImage,
        MTKAgentAcquisitionPhysicalDump = MTKAgentAcquisitionPhysicalImage,
        QualcommEdlAcquisition = QualcommEDLAcquisition,
        AdvancedAdbAcquisition = AdvancedDroidTools,
        ITunesAcquisition = iTunes,
        AppleCrashReportAcquisition = AppleCrashReportsAcquisition
    }
}
