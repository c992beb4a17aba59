using System;
using System.Collections.Generic;

namespace Fennetor.IO.Handles
{
    /// <summary>
    /// Non-resident attribute information
    /// </summary>
    public interface INonResidentAttributeDataDescription
    {
        /// <summary>
        /// Data run array
        /// </summary>
        IReadOnlyList<IDataRun> Run { get; set; }

        /// <summary>
        /// Skip length
        /// </summary>
        UInt32 SkipLength { get; set; }


        /// <summary>
        /// Allocated size
        /// </summary>
        Int64 AllocatedSize { get; set; }

        /// <summary>
        /// initilaized size
        /// </summary>
        Int64 InitializedSize { get; set; }

        /// <summary>
        /// compressed size
        /// </summary>
        UInt32 CompressedSize { get; set; }
    }
}
