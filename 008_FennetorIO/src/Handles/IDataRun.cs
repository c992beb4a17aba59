/*
 * One data run: unsigned 64-bit offset, address and length, plus DataRunFlag markers.
 */
using System;

namespace Fennetor.IO.Handles
{
    public interface IDataRun
    {
        UInt64 Offset { get; set; }

        UInt64 Address { get; set; }

        UInt64 Length { get; set; }

        DataRunFlag Flags { get; set; }
    }
}
