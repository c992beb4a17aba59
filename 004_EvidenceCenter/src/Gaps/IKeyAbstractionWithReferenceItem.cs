/// <summary>
/// Artifact derived from another profile item (a registry value, say): it is grouped and saved by
/// its KeyAbstractionType, and takes its disk and profile ids from the item it refers to.
/// </summary>
public interface IKeyAbstractionWithReferenceItem : IKeyAbstraction
{
}
