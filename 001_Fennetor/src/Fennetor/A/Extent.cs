/*
 * Holds one block's data together with a page number, an order value, a checksum string and a
 * full-checksum flag, all fixed at construction. The properties expose these under different
 * names: Offset, Length, Label and IsReserved.
 */
using System;

namespace Fennetor.A;

public sealed class Extent
{
    private readonly long _pageNumber;

    private readonly int _order;

    private readonly byte[] _storage;

    private string _checksum;

    private readonly bool _isFullChecksum;
    
    [NonSerialized]
    internal string cachedKey;

    public Extent(long pageNumber, int order, byte[] storage, string checksum, bool isFullChecksum)
    {
        // The checksum goes through Label's private setter, so code outside the class can never
        // change it.
        Label = checksum;
        _isFullChecksum = isFullChecksum;
        _pageNumber = pageNumber;
        _order = order;
        _storage = storage;
    }

    public long Offset => _pageNumber;

    public int Length => _order;

    /// <summary>
    /// Returns the stored array itself rather than a copy, so callers can change its bytes.
    /// </summary>
    public byte[] Data => _storage;

    public string Label
    {
        get
        {
            return _checksum;
        }
        private set
        {
            _checksum = value;
        }
    }

    public bool IsReserved => _isFullChecksum;
}
