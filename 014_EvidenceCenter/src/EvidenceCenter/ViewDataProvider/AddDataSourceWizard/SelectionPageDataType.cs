/*
 * Lists the eight kinds of data a selection page can show: drives, mobiles, cloud, remote mobiles,
 * source and destination views, and logical disks.
 */
namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    public enum SelectionPageDataType
    {
        DriveView,
        MobileView,
        CloudView,
        CloudDriveView,
        RemoteMobileView,
        TableauSourceView,
        TableauDestinationView,
        LogicalDisk
    }
}
