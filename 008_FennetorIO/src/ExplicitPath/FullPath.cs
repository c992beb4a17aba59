/*
 * Wraps a full path string and derives related paths from it: its disk root, its in-disk part, its
 * parent, joins with relative segments, and the remainder below a given ancestor. Each derived
 * value is wrapped again through a factory method. Implicit conversions let strings and FullPath
 * stand in for each other. GetRelativePathOver, StartsWith and IsSuperPathFor share one private
 * matching routine that compares case-insensitively and requires the ancestor to end at a
 * separator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

// ReSharper disable once IdentifierTypo
namespace Fennetor.IO.ExplicitPath
{
    /// <summary>
    /// Represent full file system path.
    /// For example: C:\MyFolder\Subfolder or /home/user
    /// </summary>
    public class FullPath : BasePath
    {
        /// <summary>
        /// Matches a single word character or the word "image", followed by a colon, at the start
        /// and in any case. For example "C:\x" and "IMAGE:foo" match, but "/home/user" does not.
        /// </summary>
        private static readonly Regex regex = new Regex(@"^(image|\w):", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        /// <summary>
        /// Wraps the empty string. As the base in IsSuperPathFor, zero length counts as a separator
        /// boundary, so any non-empty path lies below it.
        /// </summary>
        private static readonly FullPath empty = CreateFromFullPath(string.Empty);

        public static FullPath Empty => empty;

        public static FullPath CreateFromFullPath(string fullPath)
        {
            return new FullPath(fullPath);
        }

        public DiskRootPath GetDiskRootPath()
        {
            return DiskRootPath.CreateFromFullPath(Value);
        }

        public PathInDisk GetPathInDisk()
        {
            return PathInDisk.CreateFromFullPath(Value);
        }

        private FullPath(string fullPath) : base(fullPath)
        {
        }

        /// <summary>
        /// Gets relative paths starting from specified <paramref name="basePathPart"/>.
        /// For example, if <code>fullPath</code> is <code>this</code> and
        /// <code>basePath</code> is <code>/home/user/Desktop</code>,
        /// and <code>this</code> path value is <code>/home/user/Desktop/MyDocuments</code>,
        /// the method will return <code>MyDocuments</code>.
        /// </summary>
        public RelativePath GetRelativePathOver(FullPath basePathPart)
        {
            string relativePath;
            // Equal paths also throw, because the remainder below the base must not be empty.
            if (IsSuperPathFor(basePathPart, out relativePath))
                return RelativePath.CreateFromRelativePath(relativePath);
            throw new ArgumentException("Path is not subpath");
        }

        public bool Equals(FullPath fullPath)
        {
            // ReSharper disable once PossibleNullReferenceException
            return base.Equals((BasePath)fullPath);
        }

        public bool StartsWith(FullPath other)
        {
            return IsSuperPathFor(other);
        }

        public bool IsSuperPathFor(FullPath other)
        {
            string relativePath;
            return IsSuperPathFor(other, out relativePath);
        }

        private bool IsSuperPathFor(FullPath other, out string relativePath)
        {
            // Example: with this "/home/user/docs" and other "/home/user", the length is 15 > 10,
            // the prefix matches and Value[10] is '/', so the remainder "/docs" becomes "docs".
            if (Value.Length > other.Value.Length &&
                Value.StartsWith(other.Value, StringComparison.InvariantCultureIgnoreCase) &&
                (other.Value.Length == 0 || other.Value.EndsWith("/") || other.Value.EndsWith("\\") ||
                 Value[other.Value.Length] == '/' || Value[other.Value.Length] == '\\'))
            {
                // Only leading and trailing slashes are trimmed from the remainder. The prefix must
                // end at a separator boundary, so "/home/username" is not below "/home/user".
                relativePath = TrimSlashes(Value.Substring(other.Value.Length));
                // A remainder made only of slashes or whitespace is rejected. For example,
                // "/home/user/" against "/home/user" leaves "/", which trims to empty, so the
                // result is false.
                return !string.IsNullOrWhiteSpace(relativePath);
            }
            relativePath = null;
            return false;
        }

        public static implicit operator string(FullPath fullPath) => fullPath.Value;

        public static implicit operator FullPath(string fullPath) => CreateFromFullPath(fullPath);

        /// <summary>
        /// For a root such as "C:\", Path.GetDirectoryName returns null, and that null is passed on
        /// to CreateFromFullPath.
        /// </summary>
        public FullPath GetParent() => CreateFromFullPath(Path.GetDirectoryName(this));

        public FullPath Combine(RelativePath relativePath)
        {
            return Combine(relativePath.Value);
        }

        public FullPath Combine(string relativePath)
        {
            // Path.Combine returns relativePath alone when it is rooted. For example, "/home"
            // combined with "/etc" gives "/etc".
            return CreateFromFullPath(Path.Combine(Value, relativePath));
        }

        public static FullPath operator +(FullPath fullPath, RelativePath relativePath)
        {
            return fullPath.Combine(relativePath);
        }

        public FullPath Combine(params RelativePath[] relativePaths) => Combine(relativePaths.Select(rp => rp.Value));

        public FullPath Combine(params string[] relativePaths) => Combine((IEnumerable<string>)relativePaths);

        public FullPath Combine(IEnumerable<string> relativePath)
        {
            // Value goes first in a single Path.Combine call over all segments, so a rooted
            // segment later in the list discards everything before it.
            return CreateFromFullPath(Path.Combine(new[]
            {
                Value
            }.Concat(relativePath).ToArray()));
        }

        public static bool IsFullPath(string stringContent)
        {
            return regex.IsMatch(stringContent);
        }
    }
}
