/*
 * Classifies a file as a thumbnail or preview cache from its name and path, never its contents.
 * IsThumbnailFile runs the name through a fixed sequence of checks and returns true at the first
 * that matches. The path-based extension check applies only when the full path contains the
 * recycle-bin text. Every comparison goes through NameMatcher against text produced by
 * ProfileHelper.TransformText.
 */
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;
using Microsoft.Win32;

internal static class ThumbnailFiles
{
    private const string ThumbName = "Thumb";

    private const string FptExtension = ".fpt";

    private const string LrprevExtension = ".lrprev";

    private const string PhotoThumbDbName = "photothumb.db";

    private const string PicasaFolderName = "Picasa2";

    private const string ThumbsName = "thumbs";

    private const string BigThumbsName = "bigthumbs";

    private const string PreviewsName = "previews";

    private const string IndexName = "index";

    private const string DbExtension = ".db";

    private const string ThumbsDbName = "Thumbs.db";

    private const string ThumbcachePrefix = "Thumbcache_";

    private const string IconcachePattern = "iconcache_*";

    private const string Size16Suffix = "_16.db";

    private const string Size32Suffix = "_32.db";

    private const string Size48Suffix = "_48.db";

    private const string Size96Suffix = "_96.db";

    private const string Size256Suffix = "_256.db";

    private const string Size1024Suffix = "_1024.db";

    public static bool IsThumbnailFile(Fennetor.IO.FileInfo file)
    {
        // A null file yields false rather than throwing.
        if (ReferenceEquals(file, null))
        {
            return false;
        }

        string text = file.Name;

        if (ThumbnailFiles.IsPhotoThumbDb(text))
        {
            return true;
        }

        if (ThumbnailFiles.IsThumbsFolderFile(text))
        {
            return true;
        }

        if (ThumbnailFiles.IsPreviewsFolderFile(text))
        {
            return true;
        }

        // Both conditions are required, so a cache-style name outside that path falls through to
        // the final name check.
        if (NameMatcher.Contains(file.FullName, ProfileHelper.TransformText("\\$Recycle.Bin\\", 7)) && ThumbnailFiles.IsCacheFileByPath(text))
        {
            return true;
        }

        return ThumbnailFiles.IsThumbnailCacheName(text);
    }

    public static bool IsPhotoThumbDb(string name)
    {
        // Requires both the prefix and the suffix; a name matching only one of them is rejected.
        return NameMatcher.StartsWith(name, ProfileHelper.TransformText("Thumbcache_", 5)) && NameMatcher.EndsWith(name, ProfileHelper.TransformText(".db", 5));
    }

    public static bool IsThumbsFolderFile(string name)
    {
        return NameMatcher.EndsWith(name, ProfileHelper.TransformText("Thumbs.db", 5));
    }

    public static bool IsPreviewsFolderFile(string name)
    {
        return NameMatcher.AreEqual(name, ProfileHelper.TransformText("photothumb.db", 14));
    }

    public static bool IsCacheFileByPath(string path)
    {
        // The extension is tested first, so any other extension returns false before the base name
        // is split off.
        if (!NameMatcher.EndsWith(Fennetor.IO.Path.GetExtension(path, true), ProfileHelper.TransformText("lrprev", 19)))
        {
            return false;
        }

        string text = Fennetor.IO.Path.GetFileNameWithoutExtension(path);

        // An index name is excluded even when it also starts with one of the accepted prefixes
        // below, because this test runs first.
        if (NameMatcher.EndsWith(text, ProfileHelper.TransformText("index", 19)))
        {
            return false;
        }

        if (NameMatcher.StartsWith(text, ProfileHelper.TransformText("bigthumbs", 19)))
        {
            return true;
        }

        if (NameMatcher.StartsWith(text, ProfileHelper.TransformText("thumbs", 19)))
        {
            return true;
        }

        return NameMatcher.StartsWith(text, ProfileHelper.TransformText("previews", 19));
    }

    /// <summary>
    /// The name must begin with marker and then end with one of six suffixes, tried in turn. The
    /// first suffix that matches returns true, and a name with the marker but none of the suffixes
    /// returns false.
    /// </summary>
    private static bool MatchesCacheFile(string name, string marker)
    {
        if (!NameMatcher.StartsWith(name, marker))
        {
            return false;
        }

        if (NameMatcher.EndsWith(name, ProfileHelper.TransformText(".fpt", 1)))
        {
            return true;
        }

        if (NameMatcher.EndsWith(name, ProfileHelper.TransformText("Thumbs.db", 1)))
        {
            return true;
        }

        if (NameMatcher.EndsWith(name, ProfileHelper.TransformText(".lrprev", 1)))
        {
            return true;
        }

        if (NameMatcher.EndsWith(name, ProfileHelper.TransformText("Thumb", 1)))
        {
            return true;
        }

        if (NameMatcher.EndsWith(name, ProfileHelper.TransformText("photothumb.db", 1)))
        {
            return true;
        }

        return NameMatcher.EndsWith(name, ProfileHelper.TransformText(".db", 1));
    }

    public static bool IsThumbnailCacheName(string name)
    {
        // An exact whole-name match is tried before the prefix-plus-suffix checks, with each
        // marker going through MatchesCacheFile.
        if (NameMatcher.AreEqual(ProfileHelper.TransformText("thumbs", 19), name))
        {
            return true;
        }

        if (MatchesCacheFile(name, ProfileHelper.TransformText("cache", 19)))
        {
            return true;
        }

        return MatchesCacheFile(name, ProfileHelper.TransformText("thumbnails", 19));
    }
}
