/// <summary>
/// Marks an entity that refers to another exportable entity, exposed as OriginalMde.
/// </summary>
public interface IReferenceMasterDetailEntity
{
  IExportableEntity OriginalMde { get; }
}
