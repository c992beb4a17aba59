/// <summary>
/// Name comparison under the short name the evidence code calls it by.
/// </summary>
public static partial class TextUtil
{
    /// <summary>
    /// Whole-name equality, ignoring case; a null never matches. The same rule as NameMatcher.AreEqual.
    /// </summary>
    public static bool m(string first, string second) => NameMatcher.AreEqual(first, second);
}
