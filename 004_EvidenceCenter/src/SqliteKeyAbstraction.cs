/*
 * Represents one SQLite row as a key whose column values are looked up by ColumnInfo. The column,
 * text, blob and display-value lists line up by index, and SetConverter rebuilds one display value
 * from the text or blob at that index. The constructor marked obsolete keeps only a row handle,
 * and the indexer then returns that handle for every column. The other two constructors fill the
 * column lists, either with empty placeholders or from values read elsewhere, together with where
 * the row's bytes lie.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base.ArtifactPathes;
using EvidenceCenter.Base.TypeConverting;

public sealed class SqliteKeyAbstraction : IKeyAbstraction
{
    private const string CorruptedItemString = "Corrupted item";

    /// <summary>
    /// Text and blob forms of each column, read by SetConverter at the column's index.
    /// </summary>
    private readonly List<string> _textValues;
    private readonly List<byte[]> _blobValues;
    private readonly List<Pair<ColumnInfo, SupportedConverterTypes>> _columns;

    /// <summary>
    /// Values the indexer returns. They start as a copy of the text forms and change only through
    /// SetConverter.
    /// </summary>
    private readonly List<object> _originalColumnValues;

    public IEnumerable<ColumnInfo> GetKeys() => _columns.Select(x => x.First);
    
    public const string RowIdColumn = "SqliteRowId";
    
    private readonly long _rowIdValue;
    private readonly byte[] _emptyByteArray = Array.Empty<byte>();

    public const string Offset = "SqliteOffset";
    private readonly long _dataLength;
    
    public const string OriginColumn = "SqliteOrigin";
    private SQLiteOrigin _sqliteOriginValue;

    private bool _isInitialized;
    private readonly int _id;
    private readonly long _dataOffset;
    private readonly long _baseAddress;
    private readonly IByteProvider _byteProvider;

    /// <summary>
    /// Can be used only in NativeSqliteManager
    /// </summary>
    [Obsolete("Can be used only in NativeSqliteManager")]
    public SqliteKeyAbstraction(long rowIdOffset)
    {
        // Only the handle is set and every list stays null, so the indexer returns this handle and
        // SetConverter does nothing.
        _rowIdValue = rowIdOffset;
    }

    public long GetSourceHandle() => _rowIdValue;

    public IEnumerable<object> GetValues() => _originalColumnValues;

    public object this[ColumnInfo columnDescriptor] 
    {
        get
        {
            if (_columns == null)
            {
                return GetSourceHandle();
            }

            var index = _columns.FindIndex(x => x.First.Equals(columnDescriptor));
            // A column this row does not know returns the default of the descriptor that was
            // passed in.
            if (index < 0)
            {
                return columnDescriptor.DefaultValue;
            }
            
            // The value list can be shorter than the column list, because the full constructor
            // builds them from separate inputs. Missing entries fall back to the stored column's
            // default.
            if (index < _originalColumnValues.Count)
            {
                return _originalColumnValues[index];
            }
            return _columns[index].First.DefaultValue;
        }
    }

    public SupportedConverterTypes FindConverter(ColumnInfo columnDescriptor)
    {
        return _columns.Find(x => x.First.Equals(columnDescriptor)).Second;
    }

    public void SetConverter(ColumnInfo columnDescriptor, SupportedConverterTypes value)
    {
        if (_columns == null)
        {
            return;
        }

        var index = _columns.FindIndex(x => x.First.Equals(columnDescriptor));
        if (index < 0)
        {
            return;
        }

        // Only columns that have a value are re-converted, but the converter choice at the end is
        // recorded in every case.
        if (index < _originalColumnValues.Count)
        {
            switch (value)
            {
                case SupportedConverterTypes.Text:
                    // Text restores the formatted string, and PicturePreview hands back the raw
                    // bytes.
                    _originalColumnValues[index] = _textValues[index];
                    break;
                case SupportedConverterTypes.PicturePreview:
                    _originalColumnValues[index] = _blobValues[index];
                    break;
                default:
                    // Any other converter turns the column's blob into a string, reading it as
                    // big-endian.
                    _originalColumnValues[index] = BinaryValueConverter.ConvertToString(_blobValues[index], value, Endianness.BigEndian);
                    break;
            }
        }
        
        _columns[index].Second = value;
    }

    public bool IsInitialized()
    {
        return _isInitialized;
    }

    private void SetInitialized(bool value)
    {
        _isInitialized = value;
    }

    public SQLiteOrigin GetOrigin()
    {
        return _sqliteOriginValue;
    }

    public void SetOrigin(SQLiteOrigin value)
    {
        _sqliteOriginValue = value;
    }
    
    public KeyAbstractionType KeyAbstractionType => KeyAbstractionType.Native;

    public int Id => _id;

    public long GetDataLength() => _dataLength;

    public long GetDataOffset() => _dataOffset;

    public long GetBaseAddress() => _baseAddress;

    public IByteProvider GetByteProvider() => _byteProvider;

    public SqliteKeyAbstraction(int id, List<Pair<ColumnInfo, SupportedConverterTypes>> columns)
    {
        _id = id;
        _columns = columns;

        // Only this constructor marks the key as initialized.
        SetInitialized(true);

        _textValues = new List<string>();
        _blobValues = new List<byte[]>();
        for (var i = 0; i < _columns.Count; i++)
        {
            _textValues.Add("");
            _blobValues.Add(_emptyByteArray);
        }
        
        // With three columns, this yields three empty strings as values, backed by three empty
        // blobs.
        _originalColumnValues = new List<object>(_textValues);
    }

    public SqliteKeyAbstraction(int id, long baseAddress, IEnumerable<object> originalColumnValues,
        IEnumerable<byte[]> blobValues, List<Pair<ColumnInfo, SupportedConverterTypes>> columns,
        long dataLength, long dataOffset, SQLiteOrigin sqliteOriginValue, IByteProvider byteProvider)
    {
        _id = id;
        _baseAddress = baseAddress;
        // Byte arrays are shown as colon-separated hex, and other values use ToString. The display
        // values start from these strings.
        _textValues = originalColumnValues.Select(ColumnToString).ToList();
        _originalColumnValues = new List<object>(_textValues);
        _blobValues = blobValues.ToList();
        _columns = columns;
        _dataLength = dataLength;
        _dataOffset = dataOffset;
        SetOrigin(sqliteOriginValue);
        _byteProvider = byteProvider;
    }

    private static string ColumnToString(object originalColumnValue)
    {
        return originalColumnValue is byte[] blob ? BinaryValueConverter.FormatColonHex(blob) : originalColumnValue.ToString();
    }
}
