/*
 * Holds a fixed pair of native addresses, an item and its parent, taken directly or from a
 * FileSystemInfo's NativeAddress and NativeParentAddress.
 */
using Fennetor.IO;

// ReSharper disable once CheckNamespace

namespace Fennetor.IO.Cache
{
    public class Relation
    {
        public ulong Address => _address;
        public ulong ParentAddress => _parentAddress;

        private readonly ulong _address;
        private readonly ulong _parentAddress;

        public Relation(FileSystemInfo item) : this(item.NativeAddress, item.NativeParentAddress)
        {
        }

        public Relation(ulong address, ulong parentAddress)
        {
            _address = address;
            _parentAddress = parentAddress;
        }
    }
}
