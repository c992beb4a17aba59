/*
 * Holds one decoded record with its location metadata, plus static helpers that turn an integer
 * serial type into an ExtendedValueKind and a content byte count. ParseSerialType and ContentSize
 * split unnamed values by the same even/odd rule, so one integer gives both a column's kind and
 * its size. IsCompatible checks a kind against a ProcessStage, and HasSameValues compares records
 * column by column through ColumnValue.MatchesValue.
 */
using System.Collections.Generic;
using EvidenceCenter.Base.ArtifactPathes;

internal sealed class CellRecord
{
    /// <summary>
    /// Decoded columns in record order, which HasSameValues relies on when pairing columns.
    /// </summary>
    private List<ColumnValue> _value;

    private int _overflowPageNumber;

    private SQLiteOrigin _origin;

    private long _rowId;

    private int _payloadLength;

    private long _indexInTable;

    private int _payloadTypeSize;

    private long _offset;

    private long _length;

    public List<ColumnValue> Value
    {
        get
        {

            return _value;
        }
        set
        {

            _value = value;
        }
    }

    public int OverflowPageNumber
    {
        get
        {

            return _overflowPageNumber;
        }
        set
        {

            _overflowPageNumber = value;
        }
    }

    public SQLiteOrigin Origin
    {
        get
        {

            return _origin;
        }
        set
        {

            _origin = value;
        }
    }

    public long RowId
    {
        get
        {

            return _rowId;
        }
        set
        {

            _rowId = value;
        }
    }

    public int PayloadLength
    {
        get
        {

            return _payloadLength;
        }
        set
        {

            _payloadLength = value;
        }
    }

    public long IndexInTable
    {
        get
        {

            return _indexInTable;
        }
        set
        {

            _indexInTable = value;
        }
    }

    public int PayloadTypeSize
    {
        get
        {

            return _payloadTypeSize;
        }
        set
        {

            _payloadTypeSize = value;
        }
    }

    public CellRecord()
    {
        // Starts at -1 rather than the int default of 0.
        OverflowPageNumber = -1;
    }

    public long Offset
    {
        get
        {

            return _offset;
        }
        set
        {

            _offset = value;
        }
    }

    public long Length
    {
        get
        {

            return _length;
        }
        set
        {

            _length = value;
        }
    }

    /// <summary>
    /// A cast that lands on a named kind returns that kind. Any other value becomes Guid if it is
    /// even and at least 12, otherwise Nested. So unnamed 14 or 40 map to Guid, and unnamed 13 maps
    /// to Nested.
    /// </summary>
    public static ExtendedValueKind ParseSerialType(int serialType)
    {

        return (ExtendedValueKind)serialType switch
        {
            ExtendedValueKind.Float => ExtendedValueKind.Float,
            ExtendedValueKind.Pointer => ExtendedValueKind.Pointer,
            ExtendedValueKind.Text => ExtendedValueKind.Text,
            ExtendedValueKind.Integer => ExtendedValueKind.Integer,
            ExtendedValueKind.Unknown => ExtendedValueKind.Unknown,
            ExtendedValueKind.Array => ExtendedValueKind.Array,
            ExtendedValueKind.Boolean => ExtendedValueKind.Boolean,
            ExtendedValueKind.Int64 => ExtendedValueKind.Int64,
            ExtendedValueKind.Date => ExtendedValueKind.Date,
            ExtendedValueKind.Blob => ExtendedValueKind.Blob,
            _ => serialType >= 12 && serialType % 2 == 0 ? ExtendedValueKind.Guid : ExtendedValueKind.Nested,
        };
    }

    /// <summary>
    /// Named kinds get fixed sizes. Other values follow ParseSerialType's split: an unnamed 20
    /// gives (20-12)/2 = 4, an unnamed 21 gives (21-13)/2 = 4, and unnamed values below 13 give 0.
    /// </summary>
    public static int ContentSize(int serialType)
    {

        return (ExtendedValueKind)serialType switch
        {
            ExtendedValueKind.Float => 8,
            ExtendedValueKind.Text => 1,
            ExtendedValueKind.Pointer => 2,
            ExtendedValueKind.Integer => 6,
            ExtendedValueKind.Unknown => 0,
            ExtendedValueKind.Array => 3,
            ExtendedValueKind.Boolean => 0,
            ExtendedValueKind.Int64 => 8,
            ExtendedValueKind.Date => 0,
            ExtendedValueKind.Blob => 4,
            _ => serialType >= 12 && serialType % 2 == 0 ? ((serialType - 12) / 2) : (serialType < 13 ? 0 : ((serialType - 13) / 2)),
        };
    }

    /// <summary>
    /// Open accepts only Float, Parse only Nested, and Validate only Guid. Start accepts eight
    /// kinds, and any other stage rejects every kind.
    /// </summary>
    public static bool IsCompatible(ExtendedValueKind kind, ProcessStage stage)
    {

        switch (stage)
        {
        case ProcessStage.Open:
            return kind == ExtendedValueKind.Float;
        case ProcessStage.Parse:
            return kind == ExtendedValueKind.Nested;
        // Excludes Float, Unknown, Guid and Nested.
        case ProcessStage.Start:
            switch (kind)
            {
            case ExtendedValueKind.Integer:
            case ExtendedValueKind.Array:
            case ExtendedValueKind.Int64:
            case ExtendedValueKind.Pointer:
            case ExtendedValueKind.Blob:
            case ExtendedValueKind.Date:
            case ExtendedValueKind.Boolean:
            case ExtendedValueKind.Text:
                return true;
            default:
                return false;
            }
        case ProcessStage.Validate:
            return kind == ExtendedValueKind.Guid;
        default:
            return false;
        }
    }

    /// <summary>
    /// Equal only when both records have the same column count and each pair at the same index
    /// matches in type and bytes. Both Value lists must be set, and order matters.
    /// </summary>
    public bool HasSameValues(CellRecord other)
    {
        // Checking the counts first keeps the loop index in range for other.Value.
        if (Value.Count != other.Value.Count)
        {
            return false;
        }

        for (int num = 0; num < Value.Count; num++)
        {
            if (!Value[num].MatchesValue(other.Value[num]))
            {

                return false;
            }
        }

        return true;
    }
}
