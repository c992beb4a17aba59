/// <summary>
/// Artifact derived from another profile item (a registry value, say): it is grouped and saved by
/// its KeyAbstractionType, and takes its disk and profile ids from the item it refers to. Each one
/// is a stored profile item with its own record, so it is saved, carved and queued as one.
/// </summary>
public interface IKeyAbstractionWithReferenceItem : IKeyAbstraction, IDbRecord, IDatabaseItem2, EvidenceCenter.Base.IProfileItemKeyAbstraction
{
}
