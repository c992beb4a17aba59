/*
 * A process entry with its page mappings. Offset, Name and Pid are always present. The other
 * values are nullable, so a value that is absent reads as null rather than zero.
 */
using System;
using System.Collections.Generic;

namespace Fennetor.IO.Ram
{
    public interface IProcessInfo
    {
        Int64 Offset { get; }

        String Name { get; }

        Int64 Pid { get; }

        /// <summary>
        /// Null when the parent process id is not available.
        /// </summary>
        Nullable<Int64> Ppid { get; }

        Nullable<Int64> Threads { get; }

        Nullable<Int64> Handles { get; }

        Nullable<Int64> SessionId { get; }

        Nullable<Int64> Wow64 { get; }

        Nullable<DateTime> CreateTime { get; }

        Nullable<DateTime> ExitTime { get; }

        /// <summary>
        /// Pages of this process, each mapping a virtual address to a physical address.
        /// </summary>
        IReadOnlyList<IRamPage>  Pages { get; }
    }
}
