/// <summary>
/// A browser record that holds a link: favourites, typed URLs, top sites, cache items and
/// downloads. GetLink gives its link, GetUrlScheme its URL scheme.
/// </summary>
public interface FavoriteRecord
{
    string Link { get; }

    string UrlScheme { get; }
}

public static class FavoriteRecordExtensions
{
    public static string GetLink(this FavoriteRecord record) => record.Link;

    public static string GetUrlScheme(this FavoriteRecord record) => record.UrlScheme;
}
