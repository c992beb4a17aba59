using Fennetor.IO.Handles;

/// <summary>
/// A partition of a disk's volume as the data-source tree shows it: its flags, the volume it lies
/// on and whether it is encrypted.
/// </summary>
public interface IVolumePartition : IKeyAbstraction
{
    VolumePartitionFlag Flags { get; }

    IVolume Volume { get; }

    EncryptionStatus EncryptionStatus { get; }
}
