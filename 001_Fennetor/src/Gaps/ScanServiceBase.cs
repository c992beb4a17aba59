using System.Collections.Generic;

/// <summary>
/// The hash-set service: makes hash sets from files or folders of hash lists, keeps their
/// descriptors and clears their storage.
/// </summary>
public interface ScanServiceBase
{
    ChainTarget CreateHashSet(string path, string name, HashSetDescriptorType type, bool isAutoDetection);

    bool IsFolderEmpty(string path);

    void ProcessItem(ChainTarget item);

    ChainTarget PrepareItem(ChainTarget item);

    void ProcessItems(IReadOnlyList<ChainTarget> items);

    void UpdateItems(IReadOnlyList<ChainTarget> items);

    IReadOnlyList<ChainTarget> LoadItems();
}
