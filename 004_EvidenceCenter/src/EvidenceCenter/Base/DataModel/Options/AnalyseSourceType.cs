namespace EvidenceCenter.Base.DataModel.Options
{
    public enum AnalyseSourceType
    {
        Auto,
        LogicalDrive,
        PhysDrive,
        RemoteDiscovery,
        SelectedCarImage,
        SelectedDriveImage,
        SelectedDroneImage,
        SelectedFolder,
        SelectedMobileBackupFile,
        SelectedRamImage
    }
}
