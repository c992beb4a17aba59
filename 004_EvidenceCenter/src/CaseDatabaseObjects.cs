using System.Globalization;

/// <summary>
/// Loads the current case's database objects by their id written as text.
/// </summary>
public static class CaseDatabaseObjects
{
    /// <summary>
    /// The object with that id from the case's main database; the default (null) when the text
    /// is no number or no row has that id.
    /// </summary>
    public static T DatabaseObjectById<T>(string id) where T : IRecordInitializer<T>, IDbRecord, new()
    {
        int value;
        if (!int.TryParse(id, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
        {
            return default(T);
        }
        return AppServices.GetPrimaryFilter().ModelHelper.FindById<T>(value);
    }
}
