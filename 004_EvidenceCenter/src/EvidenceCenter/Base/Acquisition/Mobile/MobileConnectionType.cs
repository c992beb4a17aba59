namespace EvidenceCenter.Base.Acquisition.Mobile
{
    public enum MobileConnectionType
    {
        None,
        AndroidConnection,
        AppleConnection,
        AppleDFUConnection,
        HuaweiRecoveryMode,
        MtpConnection,
        PreloaderConnection,
        QualcommConnection,
        SimCardConnection,
        SpreadtrumConnection
    }
}
