/// <summary>
/// Names an analyzer by its registry code.
/// </summary>
internal static class NumberText
{
    /// <summary>
    /// The registry's name for the code; empty for a code the registry does not know.
    /// </summary>
    public static string GetProfileName(int code)
    {
        return ProductFactories.GetProfileName(code);
    }
}
