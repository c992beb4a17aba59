using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Database;

/// <summary>
/// Represents a case in the Evidence Center.
/// </summary>
public sealed class CaseRecord : EntityBase<CaseRecord>, IHistoryRecord, IKeyAbstraction
{
    /// <summary>
    /// The name of the Cases table.
    /// </summary>
    public const string CasesTable = "Cases";

    /// <summary>
    /// Displayed case name
    /// </summary>
    public const string DisplayNameColumn = "DisplayName";
    /// <summary>
    /// Case creation date
    /// </summary>
    public const string CreatedAtColumn = "CreatedAt";
    /// <summary>
    /// User who created the case
    /// </summary>
    public const string CreatedByColumn = "CreatedBy";
    /// <summary>
    /// Description of the case
    /// </summary>
    public const string DescriptionColumn = "Description";
    /// <summary>
    /// Current case stage
    /// </summary>
    public const string StatusColumn = "Status";
    /// <summary>
    /// GUID of the case
    /// </summary>
    public const string GuidColumn = "Guid";

    private string displayName;
    private DateTime createdAt;
    private string createdBy;
    private string description;
    private int status;
    private string timeZoneId;
    private System.Guid guid;
    private int version;

    /// <summary>
    /// Not part of the stored fields or values, so it is lost on reload.
    /// </summary>
    [NonSerialized]
    internal string transientCache;

    /// <summary>
    /// Gets displayed name of the case.
    /// </summary>
    public string Profile() => displayName;

    /// <summary>
    /// Sets displayed name of the case.
    /// </summary>
    public void SetProfile(string value) => displayName = value;

    /// <summary>
    /// Gets time of creation.
    /// </summary>
    public DateTime VisitTime() => createdAt;

    /// <summary>
    /// Sets time of creation.
    /// </summary>
    public void SetVisitTime(DateTime value) => createdAt = value;

    /// <summary>
    /// Gets User name that created this case.
    /// </summary>
    public string Title() => createdBy;

    /// <summary>
    /// Sets User name that created this case.
    /// </summary>
    public void SetTitle(string value) => createdBy = value;

    /// <summary>
    /// Gets the description of the case.
    /// </summary>
    public string Url() => description;

    /// <summary>
    /// Sets the description of the case.
    /// </summary>
    public void SetUrl(string value) => description = value;

    /// <summary>
    /// Gets the status of the case.
    /// </summary>
    public int GetStatus() => status;

    /// <summary>
    /// Sets the status of the case.
    /// </summary>
    public void SetStatus(int value) => status = value;

    /// <summary>
    /// Gets the time zone id of the case.
    /// </summary>
    public string Browser() => timeZoneId;

    /// <summary>
    /// Sets the time zone id of the case.
    /// </summary>
    public void SetBrowser(string value) => timeZoneId = value;

    /// <summary>
    /// Gets the GUID of the case. To identify a case from different EC instances.
    /// </summary>
    public System.Guid Guid() => guid;

    /// <summary>
    /// Sets the GUID of the case.
    /// </summary>
    public void SetGuid(System.Guid value) => guid = value;

    /// <summary>
    /// Gets the version of the case.
    /// </summary>
    public int Id2() => version;

    /// <summary>
    /// Sets the version of the case.
    /// </summary>
    public void SetVersion(int value) => version = value;

    /// <inheritdoc/>
    public KeyAbstractionType KeyAbstractionType => KeyAbstractionType.Case;

    /// <summary>
    /// Resolved on each access rather than cached, so every repository call uses whatever session
    /// AppServices returns at that moment.
    /// </summary>
    private static IDatabaseSession Session => AppServices.GetPrimaryFilter();

    private static SqlRepository Repository => Session.ModelHelper;

    /// <summary>
    /// Gets the number of profiles of the case.
    /// </summary>
    /// <returns>Number of profiles.</returns>
    public int VisitCount() => Repository.CountByFieldValue<Profile>("Case", Id);

    /// <summary>
    /// Gets the top-level data sources of the case.
    /// </summary>
    /// <returns>Collection of data sources.</returns>
    public IReadOnlyList<IVolume> Visits() => Repository.EnumerateByCriteria<DiskSource>(null, ResourceLookup.And(ResourceLookup.Equal("CaseId", Id), ResourceLookup.Equal("ParentId", 0)), this, null).ToList();

    /// <summary>
    /// Gets all the case profiles.
    /// </summary>
    /// <returns>Collection of case profiles.</returns>
    public IReadOnlyList<IProfile> Profiles() => Repository.EnumerateByCriteria<Profile>(null, ResourceLookup.Equal("CaseId", Id), this, null).ToList();

    /// <summary>
    /// Gets timezone of the case.
    /// </summary>
    /// <returns>Timezone of the case.</returns>
    public TimeZoneInfo TimeZone() => !string.IsNullOrEmpty(Browser()) ? TimeZoneInfo.FindSystemTimeZoneById(Browser()) : null;

    /// <inheritdoc/>
    public override string TableName => CasesTable;

    /// <inheritdoc/>
    public override DbGroup DbGroup => DbGroup.Main;

    /// <summary>
    /// Initializes a new instance of the <see cref="CaseRecord"/> class.
    /// </summary>
    public CaseRecord()
    {
        // Local time, not UTC, is what is stored in CreatedAt.
        SetVisitTime(DateTime.Now);
        SetTitle(Environment.UserName);
        // The default version is RecordAccess.MaxAccessLevel. It is stored with the other fields
        // and replaced by the Version column on load.
        SetVersion(RecordAccess.MaxAccessLevel);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CaseRecord"/> class.
    /// </summary>
    /// <param name="displayName">Case Name.</param>
    /// <param name="createdBy">User Name.</param>
    /// <param name="description">Description.</param>
    /// <param name="timeZone">TimeZone of the case.</param>
    public CaseRecord(string displayName, string createdBy, string description, TimeZoneInfo timeZone)
        : this()
    {
        SetProfile(displayName);
        // Replaces the Environment.UserName default assigned by this().
        SetTitle(createdBy);
        SetUrl(description);
        // A null timeZone throws here. Only the Id string is kept, and TimeZone() later resolves
        // it with FindSystemTimeZoneById, which throws if that id is unknown on the machine
        // reading the case.
        SetBrowser(timeZone.Id);
        // A new GUID is made only in this constructor. The parameterless one leaves it unset until
        // it is read from the Guid column or set explicitly.
        SetGuid(System.Guid.NewGuid());
    }

    /// <inheritdoc />
    protected override CaseRecord InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
        // Overwrites every value the parameterless constructor set, including creation time,
        // creator and version, so loaded rows keep their stored values.
        SetProfile(DataReaderExtensions2.GetString(reader, DisplayNameColumn));
        SetVisitTime(DataReaderExtensions2.GetDateTime(reader, CreatedAtColumn));
        SetTitle(DataReaderExtensions2.GetString(reader, CreatedByColumn));
        SetUrl(DataReaderExtensions2.GetString(reader, DescriptionColumn));
        SetStatus(DataReaderExtensions2.GetInt(reader, StatusColumn));
        // Column names "TimeZoneId" and "Version" are literals here and in
        // GetSpecificFieldsToStore, so a rename has to touch both places.
        SetBrowser(DataReaderExtensions2.GetString(reader, "TimeZoneId"));
        SetVersion(DataReaderExtensions2.GetInt(reader, "Version"));
        SetGuid(DataReaderExtensions2.GetValue<System.Guid>(reader, GuidColumn));
        return this;
    }

    /// <inheritdoc/>
    protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
    {
        // Each name here pairs by position with the value at the same index in
        // GetSpecificValuesToStore, so adding, removing or reordering a column means the same
        // change there.
        return new[]
        {
            DisplayNameColumn,
            CreatedAtColumn,
            CreatedByColumn,
            DescriptionColumn,
            StatusColumn,
            "TimeZoneId",
            "Version",
            GuidColumn,
        };
    }

    /// <inheritdoc/>
    protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
    {
        // Order must match GetSpecificFieldsToStore exactly, for example Id2() sits seventh to
        // line up with "Version".
        return new object[]
        {
            Profile(),
            VisitTime(),
            Title(),
            Url(),
            GetStatus(),
            Browser(),
            Id2(),
            Guid(),
        };
    }

    /// <summary>
    /// Stores the given fields and values of the case.
    /// </summary>
    public void SaveValues(IEnumerable<string> fieldNames, IEnumerable<object> values)
    {
        // Passes the names and values to the repository as given. The caller keeps them paired by
        // position, as the two Get methods above do.
        Repository.QueueInsert(this, fieldNames, values);
    }
}
