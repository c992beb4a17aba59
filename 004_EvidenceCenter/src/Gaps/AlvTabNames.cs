/// <summary>
/// Names of the aggregate count tables of the case database (one table per count record kind),
/// under the short names their records read them by.
/// </summary>
public static class AlvTabNames
{
    /// <summary>GeneralCountRecord: item counts per profile and key kind.</summary>
    public const string w = "MS_GENERAL_COUNTS";

    /// <summary>IncidentCountRecord: item counts per incident type.</summary>
    public const string q = "MS_INCIDENTS_BY_TYPE";

    /// <summary>MailCountRecord: mail counts per mail folder.</summary>
    public const string f = "MS_MAILS_BY_FOLDER";
}
