/// <summary>
/// A hash list source in a chain of sources: the first one that can read a file loads it into
/// the hash set, the others pass it on.
/// </summary>
internal interface IChainedResource : System.IDisposable
{
    void SetNext(IChainedResource resource);

    void Attach(IHashSetDescriptor target);

    bool IsAttached();
}
