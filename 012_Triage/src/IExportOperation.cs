/// <summary>
/// A running export step that reports its progress by operation name and percent.
/// </summary>
public interface IExportOperation
{
	void FireProgress(string operation, int percents);
}
