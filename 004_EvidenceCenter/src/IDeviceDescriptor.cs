/// <summary>
/// A source that describes a device of the case (a disk, an image or a mobile device).
/// </summary>
public interface IDeviceDescriptor
{
}
