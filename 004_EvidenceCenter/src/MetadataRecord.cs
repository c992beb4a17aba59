/*
 * Holds one metadata count row for a tag and case, converts it to and from a database row, and
 * offers static helpers that run statements against its table. Storing appends this class's nine
 * column names and nine values to the base lists in matching order. Loading reads the same columns
 * from a data reader and then hands off to the base initializer. The static helpers build
 * conditions with the base parameter binder, combine them with a profile key, and run them either
 * in the caller's transaction or directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Database;

/// <summary>
/// The base class takes this type as its argument, so its inherited helpers produce and return
/// MetadataRecord instances.
/// </summary>
public sealed class MetadataRecord : AggregateCountRecord<MetadataRecord> {

    public const string MetadataFilterCountColumn = "MetadataFilterCount";
    public const string ModeIdColumn = "ModeId";
    public const string ContactIdColumn = "ContactId";
    public const string ItemTypeIdColumn = "ItemTypeId";
    public const string MailFolderIdColumn = "MailFolderId";
    public const string MetadataValueColumn = "MetadataValue";
    public const string MetadataDbFieldColumn = "MetadataDbField";
    public const string ActionTypeColumn = "ActionType";
    public const string ConversationThreadIdColumn = "ConversationThreadId";

    /// <summary>
    /// This is the only nullable id because it is loaded with GetNullableInt, so a missing column
    /// value stays null instead of becoming zero.
    /// </summary>
    private int? itemTypeId;
    private int contactId;
    private int conversationThreadId;
    private int mailFolderId;
    private int fileTypeId;
    /// <summary>
    /// transientText is excluded from serialization and is not among the stored fields, so it does
    /// not survive a save and reload.
    /// </summary>
    [NonSerialized]
    internal string transientText;
    private string metadataDbField;
    private int artifactTypeId;
    private int modeId;
    private string metadataValue;

    public int? ItemTypeId {
        get { return this.itemTypeId; }
        set { this.itemTypeId = value; }
    }

    public int ContactId {
        get { return this.contactId; }
        set { this.contactId = value; }
    }

    public int ConversationThreadId {
        get { return this.conversationThreadId; }
        set { this.conversationThreadId = value; }
    }

    public int MailFolderId {
        get { return this.mailFolderId; }
        set { this.mailFolderId = value; }
    }

    public int FileTypeId {
        get { return this.fileTypeId; }
        set { this.fileTypeId = value; }
    }

    /// <summary>
    /// MetadataDbField and MetadataValue have private setters, so only the four-argument
    /// constructor and InitializeSpecificByReader can set them.
    /// </summary>
    public string MetadataDbField {
        get { return this.metadataDbField; }
        private set { this.metadataDbField = value; }
    }

    public int ArtifactTypeId {
        get { return this.artifactTypeId; }
        set { this.artifactTypeId = value; }
    }
    public int ModeId {
        get { return this.modeId; }
        set { this.modeId = value; }
    }

    public string MetadataValue {
        get { return this.metadataValue; }
        private set { this.metadataValue = value; }
    }

    public override string TableName {
        get { return ProfileHolder.DecodeString("", 19); }
    }

    /// <summary>
    /// The names appended here pair by position with the values in GetSpecificValuesToStore:
    /// contact, thread, folder, value, field, file type, artifact type, item type, mode. Reordering
    /// either list alone writes values into the wrong columns.
    /// </summary>
    protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine) {
        return base.GetSpecificFieldsToStore(dbEngine).Concat(new[] { 
            ProfileHolder.DecodeString("", 6), 
            ProfileHolder.DecodeString("", 6),
            ProfileHolder.DecodeString("", 6),
            ProfileHolder.DecodeString("", 6),
            ProfileHolder.DecodeString("", 6),
            ProfileHolder.DecodeString("", 6),
            ProfileHolder.DecodeString("", 6),
            ProfileHolder.DecodeString("", 6),
            ProfileHolder.DecodeString("", 6)
        });
    }

    /// <summary>
    /// ItemTypeId is boxed as null when unset, so the stored column receives no value rather than
    /// zero.
    /// </summary>
    protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine) {
        return base.GetSpecificValuesToStore(dbEngine).Concat(new object[] { ContactId, ConversationThreadId, MailFolderId, MetadataValue, MetadataDbField, FileTypeId, ArtifactTypeId, ItemTypeId, ModeId });
    }

    /// <summary>
    /// Every field keeps its default value until InitializeSpecificByReader fills it from a row.
    /// </summary>
    [Obsolete("Used only by ORM")]
    public MetadataRecord() {
    }

    /// <summary>
    /// Tag and case go to the base constructor with 0 as its third argument, and the count-related
    /// state stays with the base.
    /// </summary>
    public MetadataRecord(int _tagId, int _caseId, string _metadataDbField, string _metadataValue)
          : base(_tagId, _caseId, 0) {
        MetadataDbField = _metadataDbField;
        MetadataValue = _metadataValue;
    }

    /// <summary>
    /// The subclass columns are read first, and the result of the base initializer is what gets
    /// returned.
    /// </summary>
    protected override MetadataRecord InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg) {
        ContactId = DataReaderExtensions2.GetInt(reader, ProfileHolder.DecodeString("", 18));
        ConversationThreadId = DataReaderExtensions2.GetInt(reader, ProfileHolder.DecodeString("", 18));
        MailFolderId = DataReaderExtensions2.GetInt(reader, ProfileHolder.DecodeString("", 18));
        FileTypeId = DataReaderExtensions2.GetInt(reader, ProfileHolder.DecodeString("", 18));
        ArtifactTypeId = DataReaderExtensions2.GetInt(reader, ProfileHolder.DecodeString("", 18));
        MetadataValue = DataReaderExtensions2.GetString(reader, ProfileHolder.DecodeString("", 18));
        MetadataDbField = DataReaderExtensions2.GetString(reader, ProfileHolder.DecodeString("", 18));
        ItemTypeId = DataReaderExtensions2.GetNullableInt(reader, ProfileHolder.DecodeString("", 18));
        ModeId = DataReaderExtensions2.GetInt(reader, ProfileHolder.DecodeString("", 18));
        return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
    }

    /// <summary>
    /// Runs inside the caller's transaction, bound only to the profile key.
    /// </summary>
    public static void RemoveForProfile(IDbTransaction dbTransaction, IProfile profile) {
        AggregateCountRecord<MetadataRecord>.ExecuteInTransaction(dbTransaction, ProfileHolder.DecodeString("", 12), AggregateCountRecord<MetadataRecord>.GetProfileKey(profile));
    }

    /// <summary>
    /// The condition is the profile key AND NOT an equality test whose third argument is null.
    /// </summary>
    public static void SaveRecord(IDbTransaction dbTransaction, IProfile profile) {
        AggregateCountRecord<MetadataRecord>.ExecuteInTransaction(dbTransaction, ProfileHolder.DecodeString("", 8), AggregateCountRecord<MetadataRecord>.GetParameterBinder().And(AggregateCountRecord<MetadataRecord>.GetProfileKey(profile), AggregateCountRecord<MetadataRecord>.GetParameterBinder().Not(AggregateCountRecord<MetadataRecord>.GetParameterBinder().Equal(ProfileHolder.DecodeString("", 8), ProfileHolder.DecodeString("", 8), null))));
    }

    /// <summary>
    /// The new modifier hides the inherited GetProfileKey, yet the body calls the base version
    /// through its qualified name. It runs a non-query with no transaction and returns nothing.
    /// </summary>
    public static new void GetProfileKey(IProfile profile) {
        AggregateCountRecord<MetadataRecord>.ExecuteNonQuery(ProfileHolder.DecodeString("", 10), AggregateCountRecord<MetadataRecord>.GetParameterBinder().And(AggregateCountRecord<MetadataRecord>.GetProfileKey(profile), AggregateCountRecord<MetadataRecord>.GetParameterBinder().Equal(ProfileHolder.DecodeString("", 10), ProfileHolder.DecodeString("", 10), null)));
    }

    /// <summary>
    /// modeId serves as the tag id, and the artifact type becomes the value as an invariant string,
    /// so 7 is stored as "7" on every culture. The base SaveRecord is named explicitly, so the
    /// static SaveRecord(IDbTransaction, IProfile) above is not called.
    /// </summary>
    public static void AddMetadataEntry(IDbTransaction dbTransaction, int artifactTypeId, int modeId, int caseId, int metadataFilterCount) {
        MetadataRecord record = new MetadataRecord(modeId, caseId, ProfileHolder.DecodeString("", 11), TextUtil.ToInvariantString(artifactTypeId)) { ArtifactTypeId = artifactTypeId, ModeId = modeId };
        record.SetCount(metadataFilterCount);
        AggregateCountRecord<MetadataRecord>.SaveRecord(dbTransaction, record);
    }

    /// <summary>
    /// The given value is the first operand of the And, so rows are counted only when that value
    /// and the equality condition are combined.
    /// </summary>
    public static int CountByValue(string metadataValue) {
        return AggregateCountRecord<MetadataRecord>.ExecuteCount(ProfileHolder.DecodeString("", 9), AggregateCountRecord<MetadataRecord>.GetParameterBinder().And(metadataValue, AggregateCountRecord<MetadataRecord>.GetParameterBinder().Equal(ProfileHolder.DecodeString("", 9), ProfileHolder.DecodeString("", 9), null)), ProfileHolder.DecodeString("", 9), null);
    }

    public enum LookupMode {
        Default = 0,
        Alternate = 1,
    }
}
