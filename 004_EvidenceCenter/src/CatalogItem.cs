/*
 * Stores one typed property value for a file as a database row, with separate nullable columns for
 * double, int, string, date-time, boolean and long values. The constructors resolve the property
 * from a key and pass the file's disk and profile ids to the base record; SetValue converts the
 * raw value into the column that matches the supplied AcquisitionMode. When a conversion fails,
 * the raw text goes into the string column instead. Rows read back through
 * InitializeSpecificByReader fill every column, and the file and property objects are then loaded
 * on demand. Payload uses the property's Rank to choose which column to return.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel.Interfaces;

public class CatalogItem : ProfileRecord2<CatalogItem>, IArtifactMeta, IGroupDescriptor, IDbRecord
{
    public const string TableNameValue = "MetaPropertyValue";
    public const string DateTimeFormat = "yyyy:MM:dd HH:mm:ss";
    public const string DateFormat = "yyyy:MM:dd";

    /// <summary>
    /// Filled by the static constructor; TryParseExact in SetValue tries these formats in array
    /// order.
    /// </summary>
    private static readonly string[] dateFormats;

    private int fileId;
    /// <summary>
    /// SetValue clears the date, boolean, double and int columns before filling one; the long and
    /// string columns are not cleared there.
    /// </summary>
    private double? doubleValue;
    private int? intValue;
    private string stringValue;
    private DateTime? dateTimeValue;
    private bool? booleanValue;
    private long? longValue;
    private int propertyId;

    /// <summary>
    /// Cached objects behind fileId and propertyId, filled by the constructors or loaded lazily by
    /// GetFile and Identity.
    /// </summary>
    private IDbFile file;
    private IUserAccount property;

    [NonSerialized]
    internal string DisplayKey;

    private static SqlRepository GetRepository() => AppServices.GetPrimaryFilter().ModelHelper;

    public double? DoubleValue() => this.doubleValue;

    public void SetDoubleValue(double? value) => this.doubleValue = value;

    public int? IntValue() => this.intValue;

    public void SetIntValue(int? value) => this.intValue = value;

    /// <summary>
    /// Reads the string column, which also receives the raw text whenever a typed conversion fails.
    /// </summary>
    public string Comment() => this.stringValue;

    public void SetComment(string value) => this.stringValue = value;

    public DateTime? ExpiresUtc() => this.dateTimeValue;

    public void SetExpiresUtc(DateTime? value) => this.dateTimeValue = value;

    public bool? BooleanValue() => this.booleanValue;

    public void SetBooleanValue(bool? value) => this.booleanValue = value;

    public long? LongValue() => this.longValue;

    public void SetLongValue(long? value) => this.longValue = value;

    public int PropertyId() => this.propertyId;

    private void SetPropertyId(int value) => this.propertyId = value;

    /// <summary>
    /// Reads the cached property field instead of calling Identity, so a record built by
    /// InitializeSpecificByReader returns null here until Identity has been called once.
    /// </summary>
    public object Payload() => ((this.property) != null) ? ((object)GetValueByType((AcquisitionMode)(this.property).Rank()))
                                                         : ((object)null);

    /// <summary>
    /// Loads by fileId on first use; a null lookup result is not remembered, so the query runs
    /// again on the next call.
    /// </summary>
    public IDbFile GetFile() => this.file ?? (this.file = GetRepository().FindById<DbFile>(this.fileId, (object)null));

    /// <summary>
    /// The property is looked up by PropertyId and cached in the same way as the file.
    /// </summary>
    public IUserAccount Identity() => this.property ?? (this.property = GetRepository().FindById<PropertyFilter>(PropertyId(), (object)null));

    IUserAccount IArtifactMeta.Identity => Identity();
    string IArtifactMeta.Comment => Comment();
    DateTime? IArtifactMeta.ExpiresUtc => ExpiresUtc();
    object IArtifactMeta.Payload => Payload();

    /// <summary>
    /// value.Id is read without a check, so passing null throws NullReferenceException.
    /// </summary>
    public void SetIdentity(IUserAccount value)
    {
        this.property = value;
        SetPropertyId(value.Id);
    }

    public override string TableName => "MetaPropertyValue";

    public override EvidenceCenter.Database.DbGroup DbGroup => EvidenceCenter.Database.DbGroup.Main;

    /// <summary>
    /// Columns pair with GetSpecificValuesToStore by position, so both lists must keep the same
    /// order: file id, property id, then the six value columns.
    /// </summary>
    protected override IEnumerable<string> GetSpecificFieldsToStore(EvidenceCenter.Database.DbEngine dbEngine) => base.GetSpecificFieldsToStore(dbEngine)
                                                                                                                    .Concat(new[]
        {
            GetFileIdColumn(dbEngine),
            "PropertyId",
            "DoubleValue",
            "IntValue",
            "StringValue",
            "DateTimeValue",
            "BooleanValue",
            "LongValue"
        });

    protected override IEnumerable<object> GetSpecificValuesToStore(EvidenceCenter.Database.DbEngine dbEngine) => base.GetSpecificValuesToStore(dbEngine)
                                                                                                                   .Concat(new object[]
        {
            this.fileId,
            PropertyId(),
            DoubleValue(),
            IntValue(),
            Comment(),
            ExpiresUtc(),
            BooleanValue(),
            LongValue()
        });

    [Obsolete("Used only by ORM")]
    public CatalogItem()
    {
    }

    /// <summary>
    /// The property comes from the entry's scope through the lookup; context, alias and payload
    /// become the type, text and raw value.
    /// </summary>
    public CatalogItem(IDbFile file,
                       SymbolEntry entry,
                       Func<string, PropertyFilter> propertyLookup)
        : this(file,
               (IUserAccount)propertyLookup(entry.GetScope()),
               entry.GetContext(),
               entry.GetAlias(),
               entry.GetPayload())
    {
    }

    /// <summary>
    /// Runs one repository query per instance to find the property whose PropertyKey equals
    /// resource.Location.
    /// </summary>
    public CatalogItem(IDbFile file,
                       Resource resource,
                       string text,
                       object value)
        : this(file,
               (IUserAccount)FindPropertyByKey(resource.Location),
               resource.Source,
               text,
               value)
    {
    }

    public CatalogItem(IDbFile file,
                       Resource resource,
                       string text,
                       object value,
                       Func<string, PropertyFilter> propertyLookup)
        : this(file,
               (IUserAccount)propertyLookup(resource.Location),
               resource.Source,
               text,
               value)
    {
    }

    /// <summary>
    /// A null property is allowed and stores PropertyId 0; the profile id reaches the base
    /// constructor and is set again below.
    /// </summary>
    private CatalogItem(IDbFile file,
                        IUserAccount property,
                        AcquisitionMode type,
                        string text,
                        object value)
        : base(((IOrderedItem)file).GetDiskId(), ((IOrderedItem)file).GetProfileId())
    {
        this.file = file;
        this.fileId = file.Id;
        base.SetProfileId(((IOrderedItem)file).GetProfileId());
        this.property = property;
        SetPropertyId(property?.Id ?? 0);
        SetValue(type, text, value);
    }

    protected override CatalogItem InitializeSpecificByReader(EvidenceCenter.Database.DbEngine dbEngine,
                                                              IDataReader reader,
                                                              object additionalArg)
    {
        // The file id column name depends on the database engine, so it comes from GetFileIdColumn
        // rather than a literal.
        this.fileId = reader.GetInt(GetFileIdColumn(dbEngine));

        // additionalArg must be an IDbFile or null; with null, GetFile later loads the file by
        // fileId.
        this.file = (EvidenceCenter.Base.IDbFile)additionalArg;
        SetPropertyId(reader.GetInt("PropertyId"));

        SetDoubleValue(reader.GetDouble("DoubleValue"));
        SetIntValue(reader.GetInt("IntValue"));

        SetComment(reader.GetString("StringValue"));

        SetExpiresUtc(reader.GetDateTime("DateTimeValue"));
        SetBooleanValue(reader.GetBool("BooleanValue"));

        SetLongValue(reader.GetLong("LongValue"));

        // The base class reads its own columns after the specific ones have been set.
        return base.InitializeSpecificByReader(dbEngine,
                                               reader,
                                               additionalArg);
    }

    /// <summary>
    /// Sets the file id stored with the row, not the base record's disk id.
    /// </summary>
    internal void SetFileId(int value) => this.fileId = value;

    private static PropertyFilter FindPropertyByKey(string key) => GetRepository().FindFirst<PropertyFilter>(ResourceLookup.Equal("PropertyKey",
                                                                                                                                    (object)key),
                                                                                                           (object)null);

    /// <summary>
    /// Maps the property's kind to its column; any kind not listed throws
    /// InvalidOperationException.
    /// </summary>
    private object GetValueByType(AcquisitionMode type)
    {
        switch (type)
        {
        case AcquisitionMode.Double2:
            return DoubleValue();

        case AcquisitionMode.Int:
            return IntValue();

        case AcquisitionMode.Boolean:
            return BooleanValue();

        case AcquisitionMode.Long:
            return LongValue();

        case AcquisitionMode.String:
            return Comment();

        case AcquisitionMode.DateTime2:
            return ExpiresUtc();

        default:
            throw new InvalidOperationException("Unknown exif tag value type");
        }
    }

    private void SetValue(AcquisitionMode type,
                          string text,
                          object value)
    {
        try
        {
            // Clears these columns so values from an earlier call cannot mix with the new one.
            SetExpiresUtc((DateTime?)null);
            SetBooleanValue((bool?)null);
            SetDoubleValue((double?)null);
            SetIntValue((int?)null);

            switch (type)
            {
            case AcquisitionMode.Double2:
                try
                {
                    // The value goes through float before widening to double, so 0.1 is stored as
                    // 0.100000001490116; a null value converts to 0.
                    SetDoubleValue(Convert.ToSingle(value));

                    var number = DoubleValue();

                    // NaN or infinity leaves the double column null and, unlike a failed
                    // conversion, does not copy the text.
                    if (!double.IsNaN(number.Value) &&
                        !double.IsInfinity(number.Value))
                    {
                        break;
                    }
                    SetDoubleValue((double?)null);
                }
                catch
                {
                    SetDoubleValue((double?)null);
                    SetComment(text);
                }

                break;

            case AcquisitionMode.Int:
                try
                {
                    // A null value converts to 0; a value outside the int range, such as
                    // 3000000000, overflows and the text is stored instead.
                    SetIntValue(Convert.ToInt32(value));
                }
                catch
                {
                    SetIntValue((int?)null);
                    SetComment(text);
                }

                break;

            case AcquisitionMode.Boolean:
                try
                {
                    // Strings other than "True" or "False" (case-insensitive) throw
                    // FormatException here and fall back to the text; null converts to false.
                    SetBooleanValue(Convert.ToBoolean(value));
                }
                catch
                {
                    SetBooleanValue((bool?)null);
                    SetComment(text);
                }

                break;

            case AcquisitionMode.Long:
                try
                {
                    // Same fallback as the int case, with the wider long range.
                    SetLongValue(Convert.ToInt64(value));
                }
                catch
                {
                    SetLongValue((long?)null);
                    SetComment(text);
                }

                break;

            case AcquisitionMode.String:
                SetComment(text);
                break;

            case AcquisitionMode.DateTime2:
                // With a value and no text, the value is converted directly and stored without
                // clamping.
                if (value != null &&
                    string.IsNullOrEmpty(text))
                {
                    SetExpiresUtc(Convert.ToDateTime(value));
                    break;
                }

                DateTime parsed;

                if (string.IsNullOrEmpty(text))
                {
                    // With neither text nor value, the parser's default date is used.
                    parsed = DateParser.DefaultValue();
                }
                else if (!DateTime.TryParseExact(text,
                                                 dateFormats,
                                                 CultureInfo.InvariantCulture,
                                                 DateTimeStyles.None,
                                                 out parsed))
                {
                    // Last resort for text matching none of the exact formats; a FormatException
                    // here reaches the outer catch and leaves the date column null.
                    parsed = Convert.ToDateTime(text,
                                                CultureInfo.InvariantCulture);
                }

                // Whichever branch produced the date, the stored value always passes through
                // ClampToSqlDateTime.
                SetExpiresUtc(DateParser.ClampToSqlDateTime(parsed));
                break;

            default:
                // Unlisted kinds keep only the text.
                SetComment(text);
                break;
            }
        }
        catch (FormatException)
        {
            SetComment(text);
        }
    }

    /// <summary>
    /// Shared by storing and reading so both use the same engine-specific column name.
    /// </summary>
    public static string GetFileIdColumn(EvidenceCenter.Database.DbEngine dbEngine) => ColumnNames.PictureIdColumnName(dbEngine);

    /// <summary>
    /// Colon-separated date-time, colon date only, and dot-separated date-time, tried in this
    /// order.
    /// </summary>
    static CatalogItem() => dateFormats = new[]
    {
        "yyyy:MM:dd HH:mm:ss",
        "yyyy:MM:dd",
        "yyyy.MM.dd HH:mm:ss"
    };
}
