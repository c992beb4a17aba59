/// <summary>
/// Name comparison.
/// </summary>
public static partial class TextUtil
{
    /// <summary>
    /// Whole-name equality, ignoring case; a null never matches. The same rule as NameMatcher.AreEqual.
    /// </summary>
    public static bool AreEqual(string first, string second) => NameMatcher.AreEqual(first, second);
}
