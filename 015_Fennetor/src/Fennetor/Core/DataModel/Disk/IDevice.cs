using Fennetor.Core.DataModel.Encryption;
using Fennetor.IO.Handles;

namespace Fennetor.Core.DataModel.Disk
{
    /// <summary>
    /// A data source device (drive, image or backup) as the export reports describe it.
    /// </summary>
    public interface IDevice
    {
        int Id { get; }

        string Name { get; }

        string Path { get; }

        DeviceType TypeOfDevice { get; }

        /// <summary>
        /// Null when the device was never unlocked.
        /// </summary>
        IDecryptionParameters DecryptionParameters { get; }

        EncryptionStatus EncryptionStatus { get; }

        /// <summary>
        /// Metadata read from the image or backup; null when the source has none.
        /// </summary>
        IDiskInformation DiskInformation { get; }
    }
}
