using System;
using System.IO;

namespace Fennetor.IO.ExplicitPath
{
	/// <summary>
	/// Holds a path inside a disk with the disk root already clipped off, so values compare and
	/// combine as root-less strings.
	/// </summary>
	[Serializable]
	public class PathInDisk : BasePath
	{
		public static PathInDisk CreateFromFullPath(string fullPath)
		{
			return new PathInDisk(BasePath.ClipDiskRoot(fullPath));
		}

		private PathInDisk(string path)
			: base(path)
		{
		}

		public PathInDisk Combine(RelativePath other)
		{
			// If the second path fragment is relative, the result is a combined path.
			return new PathInDisk(Path.Combine(Value, other.Value));
		}

		/// <summary>
		/// Any non-empty value counts as having a parent, including a single name whose parent is
		/// empty.
		/// </summary>
		public bool HasParrent
		{
			get { return !IsEmpty; }
		}

		/// <summary>
		/// Careful: getting parrent for relative path droves off it's DiskRoot
		/// </summary>
		public PathInDisk GetParrent()
		{
			string parent = Path.GetDirectoryName(Value);
			// Path.GetDirectoryName gives null for a root and empty text for a bare name; the
			// result is passed on to TrimSlashes unchanged.
			return new PathInDisk(BasePath.TrimSlashes(parent));
		}

		/// <summary>
		/// Return file name part
		/// </summary>
		public override string NamePart
		{
			get 
			{
				if (this.IsEmpty)
					return string.Empty;
				return Path.GetFileName(Value);
			}
		}

		/// <summary>
		/// A string that FullPath accepts as full has its disk root clipped; any other string is
		/// kept as is, without trimming.
		/// </summary>
		public static implicit operator PathInDisk(string stringContent)
		{
			if (FullPath.IsFullPath(stringContent))
				return CreateFromFullPath(stringContent);
			return new PathInDisk(stringContent);
		}


		static readonly PathInDisk empty = new PathInDisk(string.Empty);

		public static PathInDisk Empty
		{
			get
			{
				return empty;
			}
		}

		/// <summary>
		/// Returns relative path basePathPart.Combine(this)
		/// </summary>
		/// throws ArgumentException, if CanBePartOfime returns false
		public RelativePath GetRelativePathOver(PathInDisk basePathPart)
		{
			string result;
			if (CanBePartOfime(basePathPart, out result))
				return RelativePath.CreateFromRelativePath(result);
			throw new ArgumentException("Path is not subpath");
		}

		public bool IsSuperPath(PathInDisk other)
		{
			string dummy;
			return this.CanBePartOfime(other, out dummy);
		}

		/// <summary>
		/// True only when subPath is a strict, case-insensitive string prefix of this path that
		/// ends at a separator, and a non-blank remainder is left after trimming slashes, so "dir"
		/// does not match "dirx\a".
		/// </summary>
		bool CanBePartOfime(PathInDisk subPath, out string outStr)
		{
			if (Value.Length > subPath.Value.Length
				&& Value.StartsWith(subPath.Value, StringComparison.InvariantCultureIgnoreCase)
				&& (subPath.Value.Length == 0 || subPath.Value.EndsWith("/") || subPath.Value.EndsWith("\\")
					|| Value[subPath.Value.Length] == '/' || Value[subPath.Value.Length] == '\\'))
			{
				int subLen = subPath.Value.Length;
				// Example: "a\b\c" over "a" gives "\b\c", trimmed to "b\c".
				outStr = BasePath.TrimSlashes(Value.Substring(subLen));
				return !string.IsNullOrWhiteSpace(outStr);
			}
			outStr = null;
			return false;
		}
	}
}
