/// <summary>
/// Compares byte arrays by content: they are equal when they are the same reference or both
/// non-null with the same bytes in order, and the hash is the sum of all byte values, so equal
/// arrays hash alike.
/// </summary>
public class ByteArrayComparer : System.Collections.Generic.IEqualityComparer<byte[]> {
  public static readonly ByteArrayComparer Instance;
  [System.NonSerialized]internal string Note;
  public bool Equals(byte[] left,byte[] right) { return left == right || (left != null && right != null && System.Linq.Enumerable.SequenceEqual<byte>((System.Collections.Generic.IEnumerable<byte>)left,(System.Collections.Generic.IEnumerable<byte>)right)); } 
  /// <summary>
  /// A null key throws, an empty array hashes to 0, and {1, 2} and {2, 1} both hash to 3.
  /// </summary>
  public int GetHashCode(byte[] key) { if(key == null) throw new System.ArgumentNullException("key"); return System.Linq.Enumerable.Sum<byte>((System.Collections.Generic.IEnumerable<byte>)key,ByteArrayComparer.DelegateCache.SumSelector ?? (ByteArrayComparer.DelegateCache.SumSelector = new System.Func<byte,int>(ByteArrayComparer.DelegateCache.Instance.Identity))); } 
  static ByteArrayComparer() { Instance = new ByteArrayComparer(); } 
  [System.Serializable]private sealed class DelegateCache {
    public static readonly ByteArrayComparer.DelegateCache Instance;
    /// <summary>
    /// Set on the first GetHashCode call and reused afterwards.
    /// </summary>
    public static System.Func<byte,int> SumSelector;
    [System.NonSerialized]internal string Tag;
    static DelegateCache() { Instance = new ByteArrayComparer.DelegateCache(); } 
    public DelegateCache() {  } 
    internal int Identity(byte value) { return value; } 
  }
}
