/*
 * Adds a profile id to a disk-backed database record, kept in a private field and reached through
 * GetProfileId and SetProfileId. On store, the id is sent as an extra ProfileId column, and on
 * load it is read back from that column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Database;

#nullable enable
public abstract class ProfileRecord2<T> : DiskBackedEntity<T>, IGroupDescriptor, IDbRecord where T : ProfileRecord2<T>, new()
{
    public const string ProfileIdColumn = "ProfileId";

    private int profileId;

    [NonSerialized]
    internal string DisplayLabel;

    public int GetProfileId()
    {
        return this.profileId;
    }

    public void SetProfileId(int value)
    {
        this.profileId = value;
    }

    /// <summary>
    /// Returns the column name constant rather than the id value.
    /// </summary>
    public string GroupName
    {
        get { return ProfileIdColumn; }
    }

    public virtual string GroupPath
    {
        get { return string.Empty; }
    }

    /// <summary>
    /// The name here and the value in GetSpecificValuesToStore are both appended last, so they stay
    /// paired by position and must change together.
    /// </summary>
    protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
    {
        return base.GetSpecificFieldsToStore(dbEngine).Append(ProfileIdColumn);
    }

    protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
    {
        return base.GetSpecificValuesToStore(dbEngine).Append(this.GetProfileId());
    }

    protected ProfileRecord2()
    {
    }

    protected ProfileRecord2(int diskId, int profileId)
    {
        base.SetDiskId(diskId);
        this.SetProfileId(profileId);
    }

    protected override T InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
        // The profile id is set before the base initializer runs, and the base result is returned.
        this.SetProfileId(DataReaderExtensions2.GetInt(reader, ProfileIdColumn));
        return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
    }
}
