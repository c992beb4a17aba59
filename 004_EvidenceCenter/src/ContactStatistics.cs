/*
 * Holds aggregate message and call counts plus first and last contact times for one record in the
 * aggregate database group. To store it, four column names and four values are appended to the
 * base lists in matching order, so the nth name pairs with the nth value. Loading reads those four
 * columns from a data reader before the base fills its own fields. SaveMany hands a single profile
 * to a key-based delete inside the caller's transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Database;

public sealed class ContactStatistics : ProfileRecord2<ContactStatistics>
{
    private const string ContactStatisticsMergeTableName = "ContactStatistics";

    private int messageCount;
    private int callCount;
    private DateTime earliestContact;
    private DateTime lastContact;

    /// <summary>
    /// Marked NonSerialized, so serializers that honour that attribute skip it, and it is not among
    /// the stored values either.
    /// </summary>
    [NonSerialized]
    internal string Label;

    public int GetMessageCount()
    {
        return messageCount;
    }

    public void SetMessageCount(int value)
    {
        messageCount = value;
    }

    public int GetCallCount()
    {
        return callCount;
    }

    public void SetCallCount(int value)
    {
        callCount = value;
    }

    public DateTime GetFirstSeen()
    {
        return earliestContact;
    }

    public void SetFirstSeen(DateTime value)
    {
        earliestContact = value;
    }

    public DateTime GetLastSeen()
    {
        return lastContact;
    }

    public void SetLastSeen(DateTime value)
    {
        lastContact = value;
    }

    public override string TableName => ProfileHolder.DecodeString("", 6);

    public override DbGroup DbGroup => DbGroup.Aggregate;

    protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
    {
        // Keep these names in the same order as the values in GetSpecificValuesToStore, or each
        // value lands in the wrong column.
        return base.GetSpecificFieldsToStore(dbEngine).Concat(new string[4]
        {
            ProfileHolder.DecodeString("", 4),
            ProfileHolder.DecodeString("", 4),
            ProfileHolder.DecodeString("", 4),
            ProfileHolder.DecodeString("", 4)
        });
    }

    protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
    {
        return base.GetSpecificValuesToStore(dbEngine).Concat(new object[4]
        {
            GetMessageCount(),
            GetCallCount(),
            GetFirstSeen(),
            GetLastSeen()
        });
    }

    [Obsolete("Used only by ORM")]
    public ContactStatistics()
    {
    }

    /// <summary>
    /// The base receives fkDTID before fkDID, the reverse of this parameter order.
    /// </summary>
    public ContactStatistics(int messageCount, int callCount, DateTime earliestContact, DateTime lastContact, int fkDID, int fkDTID)
        : base(fkDTID, fkDID)
    {
        SetMessageCount(messageCount);
        SetCallCount(callCount);
        SetFirstSeen(earliestContact);
        SetLastSeen(lastContact);
    }

    /// <summary>
    /// The four specific columns are read first, and the base result is what is returned.
    /// </summary>
    protected override ContactStatistics InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
        SetMessageCount(DataReaderExtensions2.GetInt(reader, ProfileHolder.DecodeString("", 6)));
        SetCallCount(DataReaderExtensions2.GetInt(reader, ProfileHolder.DecodeString("", 6)));
        SetFirstSeen(DataReaderExtensions2.GetDateTime(reader, ProfileHolder.DecodeString("", 6)));
        SetLastSeen(DataReaderExtensions2.GetDateTime(reader, ProfileHolder.DecodeString("", 6)));
        return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
    }

    public static void SaveMany(IDbTransaction transaction, IProfile profile)
    {
        // The profile is wrapped in a one-element array because the helper takes a sequence, and
        // the call runs under the supplied transaction.
        AppServices.GetNetworkFilter().ModelHelper.DeleteByKeysInTransaction(transaction, ProfileHolder.DecodeString("", 6), ProfileHolder.DecodeString("", 6), new IProfile[1]
        {
            profile
        });
    }
}
