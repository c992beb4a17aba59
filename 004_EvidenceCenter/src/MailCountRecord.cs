/*
 * Maps rows of the table named by AlvTabNames.f that hold a mail count and a mail folder id on top
 * of the base profile, primary id and key columns. Records are created and saved inside the
 * caller's transaction through Insert, and loaded by the ORM via the parameterless constructor and
 * InitializeSpecificByReader. They are queried by row id, by folder, or in bulk through
 * GetCountsWhere. SaveRecord hands a profile-derived key to the base transaction helper for this
 * table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Database;

/// <summary>
/// Количество почтовых элементов в заданном <see cref="IProfile"/>.
/// </summary>
public sealed class MailCountRecord : AggregateCountRecord<MailCountRecord>
{
    public const string MailCountColumn = "MailCount";
    public const string MailFolderIdColumn = "MailFolderId";
    private const string MailCountRecursiveColumn = "MailCountRecursive";

    /// <summary>
    /// Both fields are set either by the private constructor or from a reader, and they are stored
    /// in the same order as their column names.
    /// </summary>
    private int              mailCount;
    private int              mailFolderId;

    /// <see cref="DatabaseObject.TableName"/>
    public override string TableName
    {
        get { return AlvTabNames.f;    }
    }

    /// <see cref="DatabaseObjectIgnoreCase.GetSpecificFieldsToStore"/>
    protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
    {
        return base.GetSpecificFieldsToStore(dbEngine)
        .Concat(new String[] {MailCountColumn,MailFolderIdColumn});
    }

    /// <see cref="DatabaseObject.GetSpecificValuesToStore"/>
    protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
    {
        return base.GetSpecificValuesToStore(dbEngine)
        .Concat(new object[] {mailCount,mailFolderId});
    }

    [Obsolete("Used only by ORM")]
    public MailCountRecord() {}

    private MailCountRecord(int profileId,int primaryId,int key,int mailCount,int mailFolderId)
        : base(profileId,primaryId,key)
    {
        this.mailCount = mailCount;
        this.mailFolderId = mailFolderId;
    }

    /// <see cref="AggregateCountRecord{T}.InitializeSpecificByReader"/>
    protected override MailCountRecord InitializeSpecificByReader(DbEngine dbEngine,IDataReader reader,object additionalArg)
    {
        mailCount = DataReaderExtensions2.GetInt(reader,MailCountColumn);
        mailFolderId = DataReaderExtensions2.GetInt(reader,MailFolderIdColumn);
        return base.InitializeSpecificByReader(dbEngine,reader,additionalArg);
    }

    public static int SetCount(int id) {
        // This filters on the base id column rather than on the folder, so the filter matches rows
        // by record id.
        return ExecuteCount(MailCountColumn,AggregateCountRecord<MailCountRecord>.GetParameterBinder().Equal(EntityBase<MailCountRecord>.IdColumnName,id,null),AlvTabNames.f,null);
    }

    public static int GetFolderMailCount(int mailFolderId)
    {
        return ExecuteCount(MailCountColumn,AggregateCountRecord<MailCountRecord>.GetParameterBinder().Equal(MailFolderIdColumn,mailFolderId,null),AlvTabNames.f,null);
    }

    public static IReadOnlyDictionary<int, int> GetCountsWhere(IEnumerable<int> codes, Func<int, bool> consider)
    {
        // For each record, the second selector uses the folder id when consider returns true for
        // its Id and falls back to GetCount() otherwise, while the first selector supplies
        // mailCount.
        return AggregateCountRecord<MailCountRecord>.BuildCountMap(codes,record => record.mailCount,record => consider(record.Id) ? record.mailFolderId : record.GetCount());
    }

    public static void SaveRecord(IDbTransaction transaction,IProfile profile) {
        AggregateCountRecord<MailCountRecord>.ExecuteInTransaction(transaction,AlvTabNames.f, AggregateCountRecord<MailCountRecord>.GetProfileKey(profile));
    }

    public static void Insert(IDbTransaction transaction,int profileId, int primaryId,int mailCount,int key,int mailFolderId)
    {
        // The constructor takes key before mailCount, unlike this method's parameter order, so the
        // arguments are reordered here.
        AggregateCountRecord<MailCountRecord>.SaveRecord(transaction,new MailCountRecord(profileId,primaryId,key,mailCount,mailFolderId));
    }
}
