/// <summary>
/// The texts of the directory walk's log messages.
/// </summary>
internal static class SR
{
    /// <summary>Logged with the folder's path (and the exception, when there is one).</summary>
    public static string DirectoryCantBeScanned()
    {
        return "Directory {0} can't be scanned {1}";
    }
}
