namespace EvidenceCenter.Base.UI.Options.Acquisition
{
    /// <summary>
    /// What an acquisition reads from: a disk, a mobile device, a cloud account, a Tableau imager,
    /// a report loaded back, a remote mobile device or a SIM card reader.
    /// </summary>
    public enum AcquisitionType
    {
        Disk,
        Mobile,
        Cloud,
        TableauImaging,
        LoadFromReport,
        RemoteMobile,
        SimReader,
        None
    }
}
