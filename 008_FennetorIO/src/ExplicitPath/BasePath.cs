/*
 * Holds a path string with trailing slashes removed and every forward or back slash turned into
 * the platform directory separator. Equality ignores case, while ordering is ordinal and
 * case-sensitive. Static helpers normalize paths and find a path's disk root. Paths for which
 * IsPathVirtual is true take the root "image:" plus the next two segments, the last starting
 * "vol_". Other paths take their first segment as the root.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Fennetor.IO.Driver.Interface;

namespace Fennetor.IO.ExplicitPath
{
	[Serializable]
	public abstract class BasePath : IEquatable<BasePath>, IComparable<BasePath>, IComparable
	{
		/// <summary>
		/// Captures the first segment plus at most one following slash in group 1, e.g. "C:\data\x"
		/// gives "C:\", trimmed to "C:" by GetDiskRoot.
		/// </summary>
		private static readonly Lazy<Regex> rootFolderRegex = new Lazy<Regex>(() => new Regex("^([^\\\\/]+(\\\\|/)?)", RegexOptions.Compiled | RegexOptions.CultureInvariant | RegexOptions.IgnoreCase));
		/// <summary>
		/// Matches "image:", a segment, then a "vol_" segment, e.g. "image:\d1\vol_2\a" gives
		/// "image:\d1\vol_2\".
		/// </summary>
		private static readonly Lazy<Regex> rootFolderFromVirtualPathRegex = new Lazy<Regex>(() => new Regex("^image:(\\\\|/)[^\\\\/]+(\\\\|/)vol_[^\\\\/]+(\\\\|/)?", RegexOptions.Compiled | RegexOptions.CultureInvariant | RegexOptions.IgnoreCase));
		private static readonly Lazy<Regex> slashesRegex = new Lazy<Regex>(() => new Regex("(\\\\|/)", RegexOptions.Compiled | RegexOptions.CultureInvariant | RegexOptions.IgnoreCase));

		private static readonly char[] slashChars = new[] { System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar };

		private static readonly string AltDirectorySeparatorString = System.IO.Path.AltDirectorySeparatorChar.ToString();
		protected static readonly string DirectorySeparatorString = System.IO.Path.DirectorySeparatorChar.ToString();

		private readonly string pathValue;

		/// <summary>
		/// The input is normalized first, so both slash kinds are matched. If the pattern fails, as
		/// for an empty input or a virtual path without a "vol_" segment, a FormatException is
		/// thrown.
		/// </summary>
		protected static string GetDiskRoot(string sourceFolderPath)
		{
			sourceFolderPath = NormalizePath(sourceFolderPath);

			string r = null;

			if (sourceFolderPath.IsPathVirtual())
			{
				var virtualRootMatch = rootFolderFromVirtualPathRegex.Value.Match(sourceFolderPath);

				if (virtualRootMatch.Success)
				{
					r = virtualRootMatch.Value;
				}
			}
			else
			{
				var rootMatch = rootFolderRegex.Value.Match(sourceFolderPath);

				if (rootMatch.Success)
				{
					r = rootMatch.Groups[1].Value;
				}
			}

			if (r == null)
			{
				throw new FormatException("Unknown path format: " + sourceFolderPath);
			}

			return TrimSlashes(r);
		}

		/// <summary>
		/// The root length comes from the normalized, trimmed root but is cut from the raw path, so
		/// the result keeps the caller's slash style. For example, "C:\data\x" has root "C:" of
		/// length 2, which leaves "data\x". A path that is only its root gives an empty string.
		/// </summary>
		protected static string ClipDiskRoot(string path)
		{
			var root = GetDiskRoot(path);

			if (path.Length <= root.Length)
			{
				return string.Empty;
			}

			return TrimSlashes(path.Substring(root.Length));
		}

		protected static string TrimStartSlashes(string path)
		{
			return path.TrimStart(slashChars);
		}

		protected static string TrimEndSlashes(string path)
		{
			return path.TrimEnd(slashChars);
		}

		protected static string TrimSlashes(string path)
		{
			return TrimStartSlashes(TrimEndSlashes(path));
		}

		public static string NormalizePath(string path)
		{
			if (string.IsNullOrWhiteSpace(path))
			{
				return string.Empty;
			}

			// Only trailing slashes are removed, so a leading slash survives as a separator. Each
			// slash is replaced by one character, so the length changes only by the trimmed tail.
			return slashesRegex.Value.Replace(path.TrimEnd(slashChars), DirectorySeparatorString);
		}

		public static string NormalizeAlternatePath(string path)
		{
			if (string.IsNullOrWhiteSpace(path))
			{
				return string.Empty;
			}

			return slashesRegex.Value.Replace(path.TrimEnd(slashChars), AltDirectorySeparatorString);
		}

		public string Value
		{
			get { return pathValue; }
		}

		protected BasePath(string pathContent)
		{
			// Null is rejected, but blank or whitespace-only text becomes an empty value, for
			// which IsEmpty is true.
			if (pathContent == null)
			{
				throw new ArgumentNullException(nameof(pathContent));
			}

			pathValue = NormalizePath(pathContent);
		}

		#region Object overrides

		public bool Equals(BasePath other)
		{
			if (ReferenceEquals(null, other))
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			// Two different subclasses holding the same text are not equal. Comparing with a raw
			// string only checks the text.
			if (GetType() != other.GetType())
			{
				return false;
			}

			return string.Equals(Value, other.Value, StringComparison.InvariantCultureIgnoreCase);
		}

		public bool Equals(string other)
		{
			if (other == null)
			{
				return false;
			}

			if (ReferenceEquals(Value, other))
			{
				return true;
			}

			return string.Equals(Value, other, StringComparison.InvariantCultureIgnoreCase);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj))
			{
				return false;
			}

			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			var basePath = obj as BasePath;

			if (basePath != null)
			{
				return Equals(basePath);
			}

			var stringObj = obj as string;

			if (stringObj != null)
			{
				return Equals(stringObj);
			}

			return false;
		}

		public override int GetHashCode()
		{
			// The hash uses the same case-insensitive comparer as Equals, so paths that differ
			// only in case hash alike.
			return StringComparer.InvariantCultureIgnoreCase.GetHashCode(Value);
		}

		public static bool operator ==(BasePath left, BasePath right)
		{
			// This resolves to the static object.Equals, which handles null on either side before
			// calling the overridden Equals.
			return (Equals(left, right));
		}

		public static bool operator !=(BasePath left, BasePath right)
		{
			return (!Equals(left, right));
		}

		public override string ToString()
		{
			return Value;
		}

		#endregion

		#region IComparable implementation

		public int CompareTo(BasePath other)
		{
			if (ReferenceEquals(this, other))
			{
				return 0;
			}

			// A null path sorts before any instance.
			if (ReferenceEquals(null, other))
			{
				return 1;
			}

			return string.Compare(Value, other.Value, StringComparison.Ordinal);
		}

		public int CompareTo(object obj)
		{
			if (ReferenceEquals(null, obj))
			{
				return 1;
			}

			if (ReferenceEquals(this, obj))
			{
				return 0;
			}

			// Unlike Equals, a string argument is not accepted here and throws.
			if (!(obj is BasePath))
			{
				throw new ArgumentException("Object must be of type BasePath");
			}

			return CompareTo((BasePath) obj);
		}

		public static bool operator <(BasePath left, BasePath right)
		{
			// Comparer.Default treats null as smallest, so these operators accept null operands.
			return Comparer<BasePath>.Default.Compare(left, right) < 0;
		}

		public static bool operator >(BasePath left, BasePath right)
		{
			return Comparer<BasePath>.Default.Compare(left, right) > 0;
		}

		public static bool operator <=(BasePath left, BasePath right)
		{
			return Comparer<BasePath>.Default.Compare(left, right) <= 0;
		}

		public static bool operator >=(BasePath left, BasePath right)
		{
			return Comparer<BasePath>.Default.Compare(left, right) >= 0;
		}

		#endregion

		#region Value-related properties and methods

		public virtual string NamePart
		{
			get
			{
				// The last segment is returned, e.g. "a\b\c" gives "c". A value with no separator
				// is returned whole. The constructor has stripped trailing slashes, so the segment
				// is not empty unless the whole value is.
				var pos = Value.LastIndexOf(DirectorySeparatorString, StringComparison.Ordinal);

				if (pos < 0 || pos >= Value.Length)
				{
					return Value;
				}

				return Value.Substring(pos + 1);
			}
		}

		public bool IsEmpty
		{
			get { return string.IsNullOrEmpty(Value); }
		}

		#endregion
	}

}
