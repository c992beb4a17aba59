/*
 * Pairs one column's raw bytes with its kind, and treats two columns as equal only on matching
 * kind and identical bytes.
 */
using Fennetor.IO;

internal sealed class ColumnValue
{
    private readonly ExtendedValueKind _type;

    private readonly byte[] _data;

    public ExtendedValueKind Type
    {
        get
        {

            return _type;
        }
    }

    public byte[] Data
    {
        get
        {

            return _data;
        }
    }

    public ColumnValue(byte[] data, ExtendedValueKind type)
    {
        // Keeps the caller's array itself, so later changes to it show through Data.
        _data = data;
        _type = type;
    }

    public bool MatchesValue(ColumnValue other)
    {
        // Equal lengths let MemCmp read Data.Length bytes from both arrays.
        if (Data.Length != other.Data.Length)
        {
            return false;
        }

        if (Type != other.Type)
        {
            return false;
        }

        return ByteArrayHelper.MemCmp(Data, other.Data, Data.Length) == 0;
    }
}
