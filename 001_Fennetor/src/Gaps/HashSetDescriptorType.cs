/// <summary>The kind of a hash set: what a file whose hash is in the set counts as.</summary>
public enum HashSetDescriptorType
{
    /// <summary>Known, trusted files.</summary>
    Trusted
}
