/// <summary>
/// A browser record that holds a link: favourites, typed URLs, top sites, cache items and
/// downloads. pf and GetLink give its link, pm its URL scheme.
/// </summary>
public interface FavoriteRecord
{
    string Link { get; }

    string UrlScheme { get; }
}

public static class FavoriteRecordExtensions
{
    public static string pf(this FavoriteRecord record) => record.Link;

    public static string GetLink(this FavoriteRecord record) => record.Link;

    public static string pm(this FavoriteRecord record) => record.UrlScheme;
}
