/// <summary>
/// Operations with file names.
/// </summary>
public static class StringTruncation
{
    private const int MaxNameLength = 255;

    /// <summary>
    /// Checks whether the name is longer than the allowed length.
    /// </summary>
    /// <param name="fullName">Full name of the file.</param>
    /// <returns>True if the name is too long.</returns>
    public static bool IsTooLong(string fullName)
    {
        if (fullName == null)
        {
            return false;
        }

        return fullName.Length > MaxNameLength;
    }

    /// <summary>
    /// Cuts the name down to the allowed length.
    /// </summary>
    /// <param name="fullName">Full name of the file.</param>
    /// <returns>The shortened name, or an empty string for null.</returns>
    public static string Truncate(string fullName)
    {
        if (fullName == null)
        {
            return string.Empty;
        }

        if (!IsTooLong(fullName))
        {
            return fullName;
        }

        return fullName.Substring(0, MaxNameLength);
    }

    /// <summary>
    /// Looks up the item for the file name in the database.
    /// </summary>
    /// <typeparam name="T">Type of the records in the database.</typeparam>
    /// <param name="location">Database session.</param>
    /// <param name="taskId">Task id.</param>
    /// <param name="fullFileName">File name.</param>
    /// <returns>The found value.</returns>
    public static string LookupItem<T>(IDatabaseSession location, int taskId, string fullFileName)
        where T : IRecordInitializer<T>, IDbRecord, new()
    {
        return location.ModelHelper.GetFieldValue<T, string>(taskId, fullFileName);
    }
}
