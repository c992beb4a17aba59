/*
 * Describes where an artifact sits in a case (a key reference, a name, a size, an offset and an
 * optional origin) and turns that into a one-line text record and back. Serialize first refreshes
 * Index and Kind from the attached key abstraction. It then joins the fields with ';' after
 * doubling any '#' or ';' inside them. Parse splits on single ';' only, undoes the doubling and
 * rebuilds a locator that has no key abstraction. The public constructor takes its name from the
 * origin, and two static helpers scan a catalog's items for the last registry or SQLite origin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EvidenceCenter.Base;
using EvidenceCenter.Base.ArtifactPathes;

public partial class ArtifactLocator : ICaseItemInfo
{
    internal const int StateNew = 0;
    internal const int StateOpen = 1;
    internal const int StateRead = 2;
    internal const int StateWrite = 3;
    internal const int StateSeek = 4;
    internal const int StateClosed = 5;

    private KeyAbstractionType kind = KeyAbstractionType.Unknown;
    private int index;

    private IKeyAbstraction keyAbstraction;

    private string name = string.Empty;

    private long size;

    private long offset;

    private ArtifactOrigin origin;

    /// <summary>
    /// A blank name would leave an empty field in the record, so a single space stands in for it;
    /// Parse maps this exact value back to an empty name.
    /// </summary>
    private const string EmptyNamePlaceholder = " ";

    /// <summary>
    /// Characters that Escape doubles inside a field; ';' also separates fields, and doubling keeps
    /// a literal one from splitting a field.
    /// </summary>
    private static readonly char[] EscapedChars = { '#', ';' };

    [NonSerialized]
    internal string tag;

    public KeyAbstractionType Kind
    {
        get { return this.kind; }
        set { this.kind = value; }
    }

    public int Index
    {
        get { return this.index; }
        set { this.index = value; }
    }

    private IKeyAbstraction KeyAbstraction
    {
        get { return this.keyAbstraction; }
        set { this.keyAbstraction = value; }
    }

    public string Name
    {
        get { return this.name; }
        set { this.name = value; }
    }

    /// <summary>
    /// Any null, empty or whitespace-only name is written as the placeholder, so a name of three
    /// spaces comes back from Parse as empty.
    /// </summary>
    private string SerializedName
    {
        get
        {
            if (string.IsNullOrWhiteSpace(this.Name))
            {
                return EmptyNamePlaceholder;
            }

            return this.Name;
        }
    }

    public long Size
    {
        get { return this.size; }
        set { this.size = value; }
    }

    public long Offset
    {
        get { return this.offset; }
        set { this.offset = value; }
    }

    public ArtifactOrigin Origin
    {
        get { return this.origin; }
        set { this.origin = value; }
    }

    [Obsolete("For tests only")]
    public ArtifactLocator()
    {
    }

    /// <summary>
    /// The name is derived from the origin by GetOriginPath, so a locator built here has an
    /// escaped, origin-specific path as its name.
    /// </summary>
    public ArtifactLocator(IKeyAbstraction keyAbstraction, ArtifactOrigin origin)
        : this(keyAbstraction, GetOriginPath(origin), origin)
    {
    }

    private ArtifactLocator(IKeyAbstraction keyAbstraction, string name, ArtifactOrigin origin)
    {
        this.KeyAbstraction = keyAbstraction;
        this.Name = name;
        // A null origin leaves both Size and Offset at zero.
        this.Size = origin?.Offset ?? 0L;
        this.Offset = origin?.Length ?? 0L;
        Origin = origin;
    }

    internal ArtifactLocator(IKeyAbstraction keyAbstraction, string name, long size, long offset)
    {
        this.KeyAbstraction = keyAbstraction;
        this.Name = name;
        this.Size = size;
        this.Offset = offset;
    }

    /// <summary>
    /// Only a locator with a key abstraction overwrites Kind and Index; parsed locators have none
    /// and keep the values set by Parse.
    /// </summary>
    private void SyncFromKeyAbstraction()
    {
        if (this.KeyAbstraction == null)
        {
            return;
        }

        this.Kind = this.KeyAbstraction.KeyAbstractionType;
        this.Index = this.KeyAbstraction.Id;
    }

    /// <summary>
    /// Origin types not listed here, and carver devices, produce an empty name.
    /// </summary>
    private static string GetOriginPath(ArtifactOrigin origin)
    {
        if (origin == null)
        {
            return string.Empty;
        }

        switch (origin.Type)
        {
            case OriginType.SQLite:
                return GetSqlitePath(origin);
            case OriginType.OleItem:
                return GetOleItemPath(origin);
            case OriginType.CarverDevice:
                return GetCarverDevicePath(origin);
            case OriginType.Plist:
                return GetPlistPath(origin);
            case OriginType.Registry:
                return GetRegistryPath(origin);
            default:
                return string.Empty;
        }
    }

    private static string GetPlistPath(ArtifactOrigin origin)
    {
        return Escape(origin.PlistKeyPath);
    }

    private static string GetOleItemPath(ArtifactOrigin origin)
    {
        return Escape(origin.ContainerName);
    }

    private static string GetCarverDevicePath(ArtifactOrigin origin)
    {
        return string.Empty;
    }

    private static string GetRegistryPath(ArtifactOrigin origin)
    {
        return Escape(origin.RegistryKeyPath);
    }

    private static string GetSqlitePath(ArtifactOrigin origin)
    {
        var table = Escape(origin.SQLiteTableName);

        // Journal, Ordinal and Wal origins are named by the escaped table alone; any other type
        // yields "table\Type", with the enum name after a backslash.
        if (!HasTypeSuffix(origin.SQLiteType))
        {
            return table;
        }

        return string.Format("{0}{1}{2}", table, "\\", origin.SQLiteType);
    }

    /// <summary>
    /// Each out value stays null unless the catalog holds at least two items, a file item whose
    /// name contains a backslash, and a locator with a registry origin.
    /// </summary>
    public static void ExtractRegistryParts(ISourceCatalog catalog, out string fileName, out string keyPath, out string valueName)
    {
        fileName = null;
        keyPath = null;
        valueName = null;

        IReadOnlyCollection<ICaseItemInfo> items = catalog == null ? null : catalog.Items;
        if (items == null)
            return;
        if (items.Count < 2)
            return;

        var file = items.FirstOrDefault(item => item.Kind == KeyAbstractionType.File || item.Kind == KeyAbstractionType.MSSEDecryptedData);
        if (file == null)
            return;

        string path = file.Name;
        // LastIndexOf returns -1 when there is no backslash, which makes start 0 and ends the
        // search; for "C:\Windows\SAM", start points past the last backslash and fileName becomes
        // "SAM".
        int start = path.LastIndexOf('\\') + 1;
        if (start <= 0)
            return;
        fileName = path.Substring(start);

        // Only items that are ArtifactLocator instances are searched, and the last registry origin
        // among them wins.
        ArtifactOrigin registryOrigin = items.OfType<ArtifactLocator>()
            .Select(locator => locator.Origin)
            .Where(item => item != null)
            .LastOrDefault(item => item.Type == OriginType.Registry);
        if (registryOrigin == null)
            return;
        keyPath = registryOrigin.RegistryKeyPath;
        valueName = registryOrigin.RegistryValueName;
    }

    public static bool TryGetLocation(ISourceCatalog catalog, out string tableName, out long position, out bool isUnallocated)
    {
        ArtifactOrigin sqliteOrigin = null;
        if (catalog != null)
        {
            // As in ExtractRegistryParts, the last SQLite origin among the locator items is the
            // one reported.
            sqliteOrigin = catalog.Items.OfType<ArtifactLocator>()
                .Select(locator => locator.Origin)
                .Where(item => item != null)
                .LastOrDefault(item => item.Type == OriginType.SQLite);
        }

        if (sqliteOrigin != null)
        {
            tableName = sqliteOrigin.SQLiteTableName;
            isUnallocated = sqliteOrigin.SQLiteType == SQLiteOrigin.UnallocatedSpace;
            // In unallocated space the position is the origin's offset; otherwise it is the
            // record's index within the table.
            position = (isUnallocated ? sqliteOrigin.Offset : sqliteOrigin.SQLiteIndexInTable);
            return true;
        }

        tableName = string.Empty;
        position = -1L;
        isUnallocated = false;
        return false;
    }

    private static bool HasTypeSuffix(SQLiteOrigin sqliteType)
    {
        return sqliteType != SQLiteOrigin.Journal
            && sqliteType != SQLiteOrigin.Ordinal
            && sqliteType != SQLiteOrigin.Wal;
    }

    private static string FormatValue(object value)
    {
        return Escape(value.ToString());
    }

    /// <summary>
    /// Each ';' or '#' is written twice, so "a;b" becomes "a;;b". The 1.3 factor only sizes the
    /// builder's starting capacity.
    /// </summary>
    private static string Escape(string value)
    {
        StringBuilder builder = new StringBuilder((int) (value.Length*1.3));
        for (int i = 0; i < value.Length; i++)
        {
            char current = value[i];
            if (EscapedChars.Contains(current))
            {
                builder.Append(current);
            }

            builder.Append(current);
        }

        return builder.ToString();
    }

    /// <summary>
    /// A doubled delimiter is kept inside the current part, and a single one ends it: "1;;2;x"
    /// splits into "1;;2" and "x". Doubled pairs stay escaped here, to be collapsed later by
    /// Unescape.
    /// </summary>
    public static string[] SplitOnDelimiter(string value, char delimiter)
    {
        var parts = new List<string>();
        int start = 0;
        for (int i = 0; i < value.Length; i++)
        {
            char current = value[i];
            if (current != delimiter)
            {
                continue;
            }

            // A delimiter in the last position also ends a part, which leaves an empty final part
            // after the loop.
            if (i == value.Length - 1 || value[i + 1] != current)
            {
                parts.Add(value.Substring(start, i - start));
                start = i + 1;
            }
            else
            {
                i++;
            }
        }

        parts.Add(value.Substring(start));
        return parts.ToArray();
    }

    /// <summary>
    /// Collapses each doubled '#' or ';' to one, reversing Escape, so "1;;2" becomes "1;2".
    /// </summary>
    private static string Unescape(string value)
    {
        StringBuilder builder = new StringBuilder(value.Length);
        for (int i = 0; i < value.Length; i++)
        {
            char current = value[i];
            // Skipping the next character drops the second copy of a pair; when the escaped
            // character is last, the skip just ends the loop.
            if (EscapedChars.Contains(current) && (i == value.Length - 1 || value[i + 1] == current))
            {
                i++;
            }

            builder.Append(current);
        }

        return builder.ToString();
    }

    /// <summary>
    /// The record has the form Index;Kind;Size;Offset;Name, followed by ;Origin when an origin
    /// exists. Kind is written as its enum name, which is the form Enum.Parse reads back.
    /// </summary>
    internal string Serialize()
    {
        this.SyncFromKeyAbstraction();
        return JoinFields(new object[6]
        {
            this.Index,
            this.Kind,
            this.Size,
            this.Offset,
            this.SerializedName,
            this.Origin?.ToSerializedString()
        });
    }

    /// <summary>
    /// Null values are dropped rather than written as empty fields, so a locator without an origin
    /// yields five fields. Every field, including the origin's own serialized text, is escaped.
    /// </summary>
    private static string JoinFields(params object[] values)
    {
        char separator = ';';
        return string.Join(separator.ToString(), values.Where(value => value != null).Select(FormatValue));
    }

    internal static ArtifactLocator Parse(string value)
    {
        if (string.IsNullOrEmpty(value))
            return null;
        string[] fields = SplitOnDelimiter(value, ';').Select(Unescape).ToArray();
        // Fewer than five fields cannot hold index, kind, size, offset and name, so such input
        // gives null.
        if (fields.Length < 5)
            return null;
        try
        {
            int index = Convert.ToInt32(fields[0]);
            KeyAbstractionType kind = (KeyAbstractionType) Enum.Parse(typeof (KeyAbstractionType), fields[1]);
            long first = Convert.ToInt64(fields[2]);
            long second = Convert.ToInt64(fields[3]);
            string name = fields[4];
            if (EmptyNamePlaceholder.Equals(name))
                name = string.Empty;
            ArtifactLocator locator;
            // With exactly five fields, the third and fourth fields become Size and Offset
            // directly.
            if (fields.Length <= 5)
                locator = new ArtifactLocator(null, name, first, second);
            else
            {
                ArtifactOrigin origin = ArtifactOrigin.FromSerializedString(fields[5]);
                // Nonzero third or fourth fields are stored as the origin's Offset and Length,
                // which the constructor then copies into Size and Offset.
                if (first > 0L || second > 0L)
                {
                    origin.Offset = first;
                    origin.Length = second;
                }
                locator = new ArtifactLocator(null, name, origin);
            }
            locator.Index = index;
            locator.Kind = kind;
            return locator;
        }
        catch
        {
            // Any exception from a bad number, an unknown kind name or a failed origin parse is
            // traced with the raw record, and Parse returns null.
            AppServices.SecondaryStore.Trace("Artifact path format is broken for the value '{0}'", new object[1]
            {
                value
            });
            return null;
        }
    }
}
