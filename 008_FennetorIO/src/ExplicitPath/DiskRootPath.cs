/*
 * Holds the root part of a full path and builds full paths below it. Instances come only from the
 * static factory, which takes the root out of a full path with GetDiskRoot. Combine and the +
 * operator join that root to a relative part and return a FullPath.
 */
using System;
using System.IO;

namespace Fennetor.IO.ExplicitPath
{
    /// <summary>
    /// Represents root of disk.
    /// For example C:\ or /
    /// </summary>
    public class DiskRootPath : BasePath
    {
        public static DiskRootPath CreateFromFullPath(string fullPath)
        {
            var diskRoot = GetDiskRoot(fullPath);
            return new DiskRootPath(diskRoot);
        }

        private DiskRootPath(string diskRoot) : base(diskRoot)
        {
        }

        public FullPath Combine(PathInDisk pathInDisk)
        {
            // A separator is added to the root before the join, so the in-disk part always follows
            // a separator even when the stored root has none.
            return FullPath.CreateFromFullPath(Path.Combine(Value + Path.DirectorySeparatorChar, pathInDisk.Value));
        }

        public FullPath Combine(string relativePath)
        {
            return FullPath.CreateFromFullPath(Path.Combine(Value + Path.DirectorySeparatorChar, relativePath));
        }

        public override string NamePart => throw new NotSupportedException(typeof(DiskRootPath).FullName + " does not support " + nameof(NamePart) + " property");

        public static FullPath operator +(DiskRootPath diskRootPath, PathInDisk pathInDisk)
        {
            return diskRootPath.Combine(pathInDisk);
        }
    }
}
