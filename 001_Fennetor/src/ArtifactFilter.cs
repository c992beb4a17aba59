/*
 * Classifies candidate artifacts by name and content. It matches a filename against cache items,
 * cuts paths at a separator text, checks names against a fixed marker list, scans bytes for marker
 * text, and maps a URI's extension to a link kind and MIME type. Every marker and separator string
 * comes from ProfileHelper.TransformText. The static constructor fills the marker list once,
 * before any member reads it. NormalizeName prepares paths for MatchesContent and
 * IsArtifactCandidate, and IsIgnoredName drives the picture branch of ResolveLink.
 */
using Fennetor.Core.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EvidenceCenter.Base;
using Fennetor.IO;

public static class ArtifactFilter
{
    public enum LinkKind { Unknown = -1, Document = 0, Picture = 1, Text = 2, Table = 3, Image = 4 }

    public class LinkInfo
    {
        public LinkKind Kind;
        public string Source;
        public string Extension;
    }

    private static readonly List<string> markers;

    public static bool TryFindCacheItem(string filename, IEnumerable<ICacheItem> items, out ICacheItem found)
    {
        if (string.IsNullOrEmpty(filename) || items == null)
        {
            found = null;
            return false;
        }

        // Each item is cast to FavoriteRecord, so an item of another type throws instead of being
        // skipped; the first match is returned.
        found = items.FirstOrDefault(item => NameMatcher.AreEqual(filename, ((FavoriteRecord)item).GetLink()));
        return found != null;
    }

    public static bool TryParseUri(string text, out Uri uri)
    {
        return Uri.TryCreate(text, UriKind.RelativeOrAbsolute, out uri);
    }

    /// <summary>
    /// Returns the lowercased text before the first occurrence of the transformed separator, or the
    /// whole path lowercased when it is absent; a null path throws.
    /// </summary>
    internal static string NormalizeName(string path)
    {
        if (path.Contains(ProfileHelper.TransformText("", 16)))
        {
            return path.Substring(0, path.IndexOf(ProfileHelper.TransformText("", 16), StringComparison.InvariantCultureIgnoreCase)).ToLower();
        }

        return path.ToLower();
    }

    /// <summary>
    /// Returns false when the normalized name already ends with the marker; otherwise true only if
    /// the data, decoded as UTF-8, contains that marker. Null data throws in GetString.
    /// </summary>
    public static bool MatchesContent(string path, byte[] data)
    {
        if (NormalizeName(path).EndsWith(ProfileHelper.TransformText("", 7), StringComparison.InvariantCultureIgnoreCase))
        {
            return false;
        }

        return Encoding.UTF8.GetString(data).Contains(ProfileHelper.TransformText("", 7));
    }

    public static bool IsIgnoredName(string name)
    {
        // Equals is ordinal and case-sensitive, which is why ResolveLink lowercases the extension
        // before calling this.
        return markers.Any(marker => marker.Equals(name));
    }

    /// <summary>
    /// A case-insensitive suffix match on the normalized name wins first; only when no marker
    /// matches is the content checked, and null data then yields false rather than throwing.
    /// </summary>
    public static bool IsArtifactCandidate(string uri, byte[] data)
    {
        string path = NormalizeName(uri);
        bool found = false;

        foreach (var word in markers)
        {
            if (path.EndsWith(word, StringComparison.InvariantCultureIgnoreCase))
            {
                found = true;
                break;
            }
        }

        if (found)
        {
            return true;
        }

        if (data == null)
        {
            return false;
        }

        // ASCII decoding turns every byte above 127 into '?', so only the 7-bit text is searched.
        string text = Encoding.ASCII.GetString(data);
        if (text.StartsWith(ProfileHelper.TransformText("", 2), StringComparison.InvariantCultureIgnoreCase))
        {
            return true;
        }

        return text.Contains(ProfileHelper.TransformText("", 2));
    }

    /// <summary>
    /// Starts as Document with a default extension value; if the URI path has no extension the
    /// delegate returns early and both defaults are kept.
    /// </summary>
    public static LinkInfo ResolveLink(Uri uri)
    {
        LinkInfo info = new LinkInfo()
        {
            Kind = LinkKind.Document,
            Extension = ProfileHelper.TransformText("", 12)
        };
        ExceptionHelper.SafeLoggedHandler(AppServices.PrimaryStore,
            delegate ()
            {
                var extension = Path.GetExtension(uri.AbsolutePath, true);
                if (string.IsNullOrEmpty(extension))
                {
                    return;
                }

                // Lowercase, trim whitespace, then strip leading dots, so ".Txt" becomes "txt"
                // before the lookups below.
                extension = extension.ToLower()
                    .Trim()
                    .TrimStart(new char[] { '.' });
                // The Extension field ends up holding the MIME type for the cleaned extension, set
                // before the kind is decided.
                info.Extension = FileExtensions.GetMimeType(extension);

                if (IsIgnoredName(extension))
                {
                    info.Kind = LinkKind.Picture;
                    return;
                }

                if (extension.Equals(ProfileHelper.TransformText("", 12)))
                {
                    info.Kind = LinkKind.Text;
                    return;
                }

                if (extension.Equals(ProfileHelper.TransformText("", 12)))
                {
                    info.Kind = LinkKind.Image;
                    return;
                }

                // Any non-empty extension not caught by the branches above marks the link Unknown.
                info.Kind = LinkKind.Unknown;
            },
            () => { },
            null);
        return info;
    }

    /// <summary>
    /// Runs once before the first use of the class, so markers is filled before IsIgnoredName or
    /// IsArtifactCandidate read it.
    /// </summary>
    static ArtifactFilter()
    {
        markers = new List<string>
        {
            ProfileHelper.TransformText("", 10),
            ProfileHelper.TransformText("", 10),
            ProfileHelper.TransformText("", 10),
            ProfileHelper.TransformText("", 10),
            ProfileHelper.TransformText("", 10),
        };
    }
}
