/// <summary>
/// A contact as the owner of a profile: GetUserOSId gives its user id (Uin), GetUserName its nick
/// and GetAccountName its display name, which a copied profile takes over.
/// </summary>
public interface IContactIdentifiers
{
    string Uin { get; }

    string Nick { get; }

    string DisplayName { get; }
}

public static class ContactIdentifiersExtensions
{
    public static string GetUserOSId(this IContactIdentifiers contact) => contact.Uin;

    public static string GetUserName(this IContactIdentifiers contact) => contact.Nick;

    public static string GetAccountName(this IContactIdentifiers contact) => contact.DisplayName;
}
