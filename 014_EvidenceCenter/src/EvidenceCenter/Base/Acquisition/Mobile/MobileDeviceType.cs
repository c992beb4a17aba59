namespace EvidenceCenter.Base.Acquisition.Mobile
{
    /// <summary>
    /// The kind of mobile device found. The first five keep the numbers of the wizard's own
    /// MobileDeviceType.
    /// </summary>
    public enum MobileDeviceType
    {
        None,
        Android,
        Apple,
        Mtp,
        Mtk,
        Spreadtrum
    }
}
