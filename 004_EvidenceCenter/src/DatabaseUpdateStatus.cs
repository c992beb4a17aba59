using EvidenceCenter.Base.Db;

/// <summary> <see cref="EvidenceCenter.Base.Db.DatabaseUpdateCodes"/> with additional details
/// </summary>
public struct DatabaseUpdateStatus
{
    public static readonly DatabaseUpdateStatus Default = new DatabaseUpdateStatus(DatabaseUpdateCodes.OK);

    /// <summary> <see cref="DatabaseUpdateCodes"/> return value
    /// </summary>
    public EvidenceCenter.Base.Db.DatabaseUpdateCodes UpdateCode { get; }

    /// <summary> Optional additional return details
    /// </summary>
    public SchemaVersion Options { get; }

    public bool RequiresUpdate { get; }

    public bool IsUpgradeNeeded { get; }
    public bool IsCaseNewer { get; }

    public DatabaseUpdateStatus(EvidenceCenter.Base.Db.DatabaseUpdateCodes code)
        : this(code, SchemaVersion.Unknown)
    {
    }

    /// <summary>
    /// </summary>
    /// <param name="code">return value</param>
    /// <param name="options">additional variables inside a structure <see cref="SchemaVersion"/></param>
    public DatabaseUpdateStatus(EvidenceCenter.Base.Db.DatabaseUpdateCodes code, SchemaVersion options)
    {
        UpdateCode = code;
        Options = options;
        RequiresUpdate = code != DatabaseUpdateCodes.OK;
        IsUpgradeNeeded = code == DatabaseUpdateCodes.UpgradeNeeded;
        IsCaseNewer = code == DatabaseUpdateCodes.CaseNewerThanApplication;
    }

    public override string ToString()
    {
        if (!Options.IsUnknown())
        {
            return string.Format("{0}: {1}", UpdateCode, Options);
        }
        return UpdateCode.ToString();
    }
}
