/// <summary>
/// The last check of a data-source file found by its name: a file of that name which is no plain
/// SQLite database (an encrypted backup's manifest, say) is still taken as one.
/// </summary>
internal static class FallbackDetector
{
    public static bool Check(string path)
    {
        return Fennetor.IO.File.Exists(path) && !SqliteHeaderCheck.IsSqliteFile(path);
    }
}
