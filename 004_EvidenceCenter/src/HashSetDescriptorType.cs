/// <summary>
/// Kind of a hash set: a set of trusted (known good) files, or a set of files to alert on.
/// </summary>
public enum HashSetDescriptorType
{
    Trusted,
    Alert
}
