using System;
using System.Collections.Generic;
using Fennetor.IO.Handles.Native;

namespace Fennetor.IO.Handles
{
    /// <summary>
    /// Owns the native image handle; dispose it to release the image and the file systems that come
    /// from it.
    /// </summary>
    public interface IDiskHandle : IDisposable
    {
        IntPtr NativeHandle { get; }

        bool IsOpened { get; }

        DeviceType DiskType { get; }

        string ImagePath { get; }

        IReadOnlyDictionary<string, string> Metadata { get; }

        /// <remarks>
        /// Each drive should have at least one logical file system and one volume;
        /// since logical file systems can be obtained by enumerating volumes, that means
        /// that the Volumes[i].ParititonInfo.Count > 0
        /// </remarks>
        IReadOnlyList<IFileSystem> Drives { get; }
        /// <summary>
        /// Volumes of the disk; every file system in Drives comes from one of their partitions.
        /// </summary>
        IReadOnlyList<VolumeInfo> Volumes { get; }
        /// <summary>
        /// Check if container supports Volume Shadow Copy (VSI) and
        /// user did not deactivate it.
        /// </summary>
        /// <returns>true, if container supports VSC, false otherwise.</returns>
        bool IsVscSupported();

        /// <summary>
        /// Raw byte source of the whole image, under any volume parsing.
        /// </summary>
        IDataSource ImageHandle { get; }


        /// <summary>
        /// Describes how the handle was opened; IDiskModel.OpenDiskHandle accepts the same type.
        /// </summary>
        DiskHandleDescription Description { get; }

    }
}
