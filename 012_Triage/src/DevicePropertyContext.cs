/// <summary>
/// Gives the export the size of a source path (a file's length or a folder's total size).
/// </summary>
public interface DevicePropertyContext
{
	long GetPathSize(string path);
}
