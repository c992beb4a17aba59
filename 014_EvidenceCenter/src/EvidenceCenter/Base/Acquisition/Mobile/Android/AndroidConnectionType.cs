namespace EvidenceCenter.Base.Acquisition.Mobile.Android
{
    /// <summary>
    /// How an Android device is connected for acquisition. The numbers match the wizard's own
    /// AndroidConnectionType, whose HuaweiCOMPort is Kirin here.
    /// </summary>
    public enum AndroidConnectionType
    {
        None = 0,
        ADB = 1,
        Odin = 2,
        MTP = 3,
        MTK = 4,
        Qualcomm = 5,
        Spreadtrum = 6,
        Kirin = 7
    }
}
