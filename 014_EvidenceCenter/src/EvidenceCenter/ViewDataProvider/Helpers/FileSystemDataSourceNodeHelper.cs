
/*
 * Builds a display name for a disk device from its real device name, adding a device-type prefix
 * for anything that is not a plain disk or logical drive.
 */
namespace EvidenceCenter.ViewDataProvider.Helpers
{
    public static class FileSystemDataSourceNodeHelper
    {
        public static string GetNameFromDisk(IDiskDeviceInfo disk)
        {
            Fennetor.IO.Handles.DeviceType deviceType = disk.GetDeviceType();

            switch (deviceType)
            {
                case Fennetor.IO.Handles.DeviceType.Disk:
                case Fennetor.IO.Handles.DeviceType.LogicalDrive:
                    // Plain disks and logical drives show only their real name, and a null name
                    // becomes an empty string.
                    return disk.GetRealDeviceName() ?? "";
                default:
                    // Other types get an angle-bracketed type prefix; string.Format writes a null
                    // name as empty, leaving "<type> ".
                    return string.Format("<{0}> {1}", deviceType, disk.GetRealDeviceName());
            }
        }        
    }
}
