using System.Collections.Generic;

/// <summary>
/// The hash-set service: makes hash sets from files or folders of hash lists, keeps their
/// descriptors and clears their storage.
/// </summary>
public interface ScanServiceBase
{
    IHashSetDescriptor CreateHashSet(string path, string name, HashSetDescriptorType type, bool isAutoDetection);

    bool IsFolderEmpty(string path);

    void ProcessItem(IHashSetDescriptor item);

    IHashSetDescriptor PrepareItem(IHashSetDescriptor item);

    void ProcessItems(IReadOnlyList<IHashSetDescriptor> items);

    void UpdateItems(IReadOnlyList<IHashSetDescriptor> items);

    IReadOnlyList<IHashSetDescriptor> LoadItems();
}
