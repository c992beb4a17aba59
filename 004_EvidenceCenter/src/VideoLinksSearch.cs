/*
 * Flags items whose name contains a link to one of several video sites, using a single regular
 * expression compiled once for the type. The query argument takes no part in the match.
 */
using System;
using System.Text.RegularExpressions;


public class VideoLinksSearch : UrlNormalizer
{
    /// <summary>
    /// No IgnoreCase option is set, so matching is case-sensitive and the id after v= accepts only
    /// lowercase letters and digits.
    /// </summary>
    private const string VideoLinkPattern = "youtube\\.com/\\s*?v=[a-z0-9]+|(?:vk\\.com|vkontakte\\.ru)/video[\\d_]+|facebook\\.com/\\s?\\Sv=\\d+|video\\.icq\\.com/video|video\\.mail\\.ru";

    private static readonly Regex VideoLinkRegex;

    [NonSerialized]
    internal string QueryText;

    static VideoLinksSearch()
    {
        VideoLinkRegex = new Regex(VideoLinkPattern, RegexOptions.Compiled | RegexOptions.CultureInvariant);
    }

    public override string Name()
    {
        return "Properties_Resources_VideoLinks";
    }

    public override string Pattern()
    {
        return "Properties_Resources_SearchingForVideoLinks";
    }

    public override bool IsActive()
    {
        return true;
    }

    public override PredefinedSearchEnum Preset()
    {
        return PredefinedSearchEnum.VideoLink;
    }

    public override bool TryResolve(string query, NameOrdinalPair item)
    {
        // Regex.IsMatch throws ArgumentNullException when item.Name is null.
        return VideoLinkRegex.IsMatch(item.Name);
    }
}
