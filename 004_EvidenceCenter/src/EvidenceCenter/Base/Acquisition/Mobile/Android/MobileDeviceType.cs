namespace EvidenceCenter.Base.Acquisition.Mobile.Android
{
    public enum MobileDeviceType
    {
        None,
        Android,
        Apple,
        Mtk,
        Mtp
    }
}
