/*
 * One page mapping with its addresses, its size and its offset in the dump file.
 */
namespace Fennetor.IO.Ram
{
    using System;

    public interface IRamPage
    {
        Int64 VirtualAddress { get; }

        Int64 PhysicalAddress { get; }

        Int64 Size { get; }

        Int64 DumpFileOffset { get; }
    }
}
