using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Fennetor.IO.ExplicitPath
{
	public partial class RelativePath : BasePath
	{
		public static RelativePath CreateFromRelativePath(string relativePath)
		{
			return new RelativePath(BasePath.TrimSlashes(relativePath));
		}

		private RelativePath(string path) : base(path)
		{
		}

		public static explicit operator string(RelativePath relativePath)
		{
			return relativePath.Value;
		}

		public static explicit operator RelativePath(string relativePath)
		{
			return CreateFromRelativePath(relativePath);
		}

		/// <summary>
		/// Unlike CreateFromRelativePath, the Combine overloads do not trim slashes from the
		/// result.
		/// </summary>
		public RelativePath Combine(RelativePath other)
		{
			// If the second path fragment is relative, the result is a combined path.
			return new RelativePath(Path.Combine(Value, other.Value));
		}

		public RelativePath Combine(params RelativePath[] nameParts)
		{
			return Combine(nameParts.Select(x=>x.Value));
		}

		public RelativePath Combine(string otherPathValue)
		{
			return new RelativePath(Path.Combine(this.Value, otherPathValue));
		}

		public RelativePath Combine(params string[] otherPathValue)
		{
			return this.Combine(otherPathValue as IEnumerable<string>);
		}

		/// <summary>
		/// The current value always comes first, so a rooted part further on in the sequence
		/// replaces everything before it, as Path.Combine does.
		/// </summary>
		public RelativePath Combine(IEnumerable<string> otherPathValue)
		{
			return new RelativePath(Path.Combine(
				(new string[] { this.Value }).Concat(otherPathValue).ToArray()
				));
		}

		/// <summary>
		/// Note, that operator + for paths is defined in inverse order, in accordance to Combine(string part) 
		/// </summary>
		public FullPath CombineOver(FullPath basePath)
		{
			return basePath + this;
		}

		/// <summary>
		/// Returns the remainder of this path after other; throws ArgumentException unless other is
		/// a strict prefix with a non-blank remainder.
		/// </summary>
		public RelativePath GetRelativePathOver(RelativePath other)
		{
			string result;
			if (CanBePartOfime(other, out result))
				return RelativePath.CreateFromRelativePath(result);
			throw new ArgumentException("Path is not subpath");
		}

		/// <summary>
		/// Despite the name, this is the strict sub-path test, not plain string StartsWith: equal
		/// paths return false.
		/// </summary>
		public bool StartsWith(RelativePath other)
		{
			return this.IsSuperPathFor(other);
		}

		public bool IsSuperPathFor(RelativePath other)
		{
			string dummy;
			return this.CanBePartOfime(other, out dummy);
		}

		/// <summary>
		/// Same prefix rule as in PathInDisk: a strict, case-insensitive prefix ending at a
		/// separator, with a non-blank remainder. Equal paths are never sub-paths of each other.
		/// </summary>
		bool CanBePartOfime(RelativePath subPath, out string outStr)
		{
			if (Value.Length > subPath.Value.Length
				&& Value.StartsWith(subPath.Value, StringComparison.InvariantCultureIgnoreCase)
				&& (subPath.Value.Length == 0 || subPath.Value.EndsWith("/") || subPath.Value.EndsWith("\\")
					|| Value[subPath.Value.Length] == '/' || Value[subPath.Value.Length] == '\\'))
			{
				int subLen = subPath.Value.Length;
				outStr = BasePath.TrimSlashes(Value.Substring(subLen));
				return !string.IsNullOrWhiteSpace(outStr);
			}
			outStr = null;
			return false;
		}


		public RelativePath GetParent()
		{
			string parent = Path.GetDirectoryName(Value);
			// For a single-segment path Path.GetDirectoryName returns empty text, so the parent is
			// the empty path.
			return CreateFromRelativePath(parent);
		}

		static readonly RelativePath empty = CreateFromRelativePath(string.Empty);

		public static RelativePath Empty
		{
			get
			{
				return empty;
			}
		}
	}
}
