/// <summary>
/// The lookup goes through the application's key-abstraction factory.
/// </summary>
public sealed partial class TaskLoggerFactory
{
	public object Lookup(KeyAbstractionType type, int id, int parentId)
	{
		return AppServices.FeatureCatalog.Create(type, id, parentId);
	}
}
