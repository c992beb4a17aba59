/*
 * Catalog of hash set descriptors that creates, registers, adds, removes and lists them, and
 * checks whether a path is present.
 */
using System.Collections.Generic;

public interface IHashSetCatalog
{
	IHashSetDescriptor Register(IHashSetDescriptor descriptor);
	void AddRange(IReadOnlyList<IHashSetDescriptor> descriptors);
	void RemoveRange(IReadOnlyList<IHashSetDescriptor> descriptors);
	IReadOnlyList<IHashSetDescriptor> GetAll();
	IHashSetDescriptor CreateDescriptor(string path, string label, HashSetDescriptorType type, bool isSelected);
	void Remove(IHashSetDescriptor descriptor);
	bool Contains(string path);
}
