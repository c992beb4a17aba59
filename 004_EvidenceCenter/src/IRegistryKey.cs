/*
 * Registry key node exposing its hive file, parent and children, value and subkey counts, depth,
 * descriptor, header, items, size and profile, with read-only collection views.
 */
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Registry;

public interface IRegistryKey : IKeyAbstraction, ISoftwareInfo
{
	IRegistryFile File();
	IEnumerable<IRegistryKey> Children();
	IRegistryKey Parent();
	int ValueCount();
	int SubkeyCount();
	int Depth();
	ArtifactSubKind Descriptor();
	ArtifactKind Header();
	IEnumerable<IItemBase> Items();
	int Size();
	IProfile Profile();
	IReadOnlyCollection<IItemBase> ReadOnlyItems();
	IReadOnlyCollection<IRegistryKey> ReadOnlyChildren();
}
