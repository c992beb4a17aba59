using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Registry;

/// <summary>
/// Registry key node that belongs to a registry file, within a parent and child tree.
/// </summary>
public interface IRegistryKey : IKeyAbstraction, ISoftwareInfo
{
	IRegistryFile File { get; }
	/// <summary>
	/// Children and ReadOnlyChildren expose the same subkeys; the second is a sized collection.
	/// </summary>
	IEnumerable<IRegistryKey> Children { get; }
	IRegistryKey Parent { get; }
	int ValueCount { get; }
	int SubkeyCount { get; }
	int Depth { get; }
	ArtifactSubKind Descriptor { get; }
	ArtifactKind Header { get; }
	IEnumerable<IItemBase> Items { get; }
	int Size { get; }
	IProfile Profile { get; }
	/// <summary>
	/// Read-only counterpart of Items, for callers that need a count.
	/// </summary>
	IReadOnlyCollection<IItemBase> ReadOnlyItems { get; }
	IReadOnlyCollection<IRegistryKey> ReadOnlyChildren { get; }
}
