/// <summary>
/// Supplies the object group to export and reports whether it is ready.
/// </summary>
public interface IExportProvider
{
	ObjectGroup GetSource();

	bool IsReady();
}
