namespace EvidenceCenter.Base.UI.Options.Acquisition.Cloud
{
    public enum AcquisitionType
    {
        None,
        Cloud,
        Disk,
        Mobile,
        RemoteMobile,
        SimReader,
        Tableau
    }
}
