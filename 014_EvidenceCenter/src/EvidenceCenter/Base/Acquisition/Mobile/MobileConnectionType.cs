namespace EvidenceCenter.Base.Acquisition.Mobile
{
    /// <summary>
    /// The connection or mode a mobile device must be in before an acquisition can start.
    /// </summary>
    public enum MobileConnectionType
    {
        None,
        ADB,
        Odin,
        MTK,
        Qualcomm,
        Spreadtrum,
        AndroidConnection,
        AppleConnection,
        AppleDFUConnection,
        HuaweiRecoveryMode,
        MtpConnection,
        PreloaderConnection,
        QualcommConnection,
        SpreadtrumConnection,
        SimCardConnection
    }
}
