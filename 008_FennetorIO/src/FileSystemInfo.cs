/*
 * Abstract base for file system entries that extends the framework's FileSystemInfo with further
 * timestamps and native bookkeeping, exposed through three date-time interfaces. Derived classes
 * supply every UTC timestamp, including the Mft-prefixed copies and the deletion and backup times,
 * as well as the allocation type. NativeAddress, NativeParentAddress and IsDuplicate are virtual
 * wrappers over private fields that stay zero or null until assigned. FullName returns the
 * inherited FullPath field as is.
 */
using System;
using System.Security;
using System.IO;

namespace Fennetor.IO
{
	public abstract class FileSystemInfo : System.IO.FileSystemInfo, IFileSystemDateTimeInfo, IFileSystemUtcDateTimeInfo, IFileSystemLocalDateTimeInfo
	{
		private ulong _nativeAddress;
		private ulong _nativeParentAddress;
		private bool? _isDuplicate;

		#region "IFileSystemInfo"

		/// <summary>
		/// The local-time interface members convert the UTC properties of this class, so their
		/// values follow the UTC values set by derived classes.
		/// </summary>
		DateTime IFileSystemLocalDateTimeInfo.CreationTime => CreationTimeUtc.ToLocalTime();
		DateTime IFileSystemLocalDateTimeInfo.LastWriteTime => LastWriteTimeUtc.ToLocalTime();

		DateTime IFileSystemLocalDateTimeInfo.LastAccessTime => LastAccessTimeUtc.ToLocalTime();

		/// <summary>
		/// Protected setters leave these values writable only from derived classes.
		/// </summary>
		public abstract DateTime CreationTimeUtc { get; protected set; }

		public abstract DateTime LastWriteTimeUtc { get; protected set; }

		public abstract DateTime LastAccessTimeUtc { get; protected set; }

		public abstract DateTime LastFileMetadataStatusChangeUtc { get; protected set; }

		public abstract DateTime MftCreationTimeUtc { get; protected set; }
		public abstract DateTime MftLastWriteTimeUtc { get; protected set; }
		public abstract DateTime MftLastAccessTimeUtc { get; protected set; }
		public abstract DateTime MftLastFileMetadataStatusChangeUtc { get; protected set; }

		public abstract DateTime DeletionTimeUtc { get; protected set; }
		public abstract DateTime BackupTimeUtc { get; protected set; }

		public abstract Fennetor.IO.Handles.FileAllocationType AllocationType { get; }

		public virtual ulong NativeAddress { get => _nativeAddress; set => _nativeAddress = value; }

		public virtual ulong NativeParentAddress { get => _nativeParentAddress; set => _nativeParentAddress = value; }

		/// <summary>
		/// Starts null, so it has three states: unset, true or false.
		/// </summary>
		public virtual bool? IsDuplicate { get => _isDuplicate; set => _isDuplicate = value; }

		public override string FullName => FullPath;
		#endregion
	}
}
