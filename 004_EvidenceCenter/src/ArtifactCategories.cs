/// <summary>
/// Holds the artifact category names as string constants, each equal to its own identifier, so code
/// can name a category by a compile-time constant instead of a literal. Because they are const, the
/// values are copied into calling assemblies when those are compiled, so changing a value requires
/// rebuilding every assembly that uses it.
/// </summary>
public static class ArtifactCategories
{
    public const string Audios = "Audios";
    public const string Browser = "Browser";
    public const string CloudFiles = "CloudFiles";
    public const string CommonFiles = "CommonFiles";
    public const string Documents = "Documents";
    public const string Drones = "Drones";
    public const string EncryptedDocument = "EncryptedDocument";
    public const string Files = "Files";
    public const string GeolocationArtifact = "GeolocationArtifact";
    public const string InstantMessenger = "InstantMessenger";
    public const string Mail = "Mail";
    public const string MultiUserOnlineGames = "MultiUserOnlineGames";
    public const string OtherMobileApps = "OtherMobileApps";
    public const string P2P = "P2P";
    public const string PaymentSystems = "PaymentSystems";
    public const string Pictures = "Pictures";
    public const string SocialNetworks = "SocialNetworks";
    public const string StandardMobileApplications = "StandardMobileApplications";
    public const string SystemFiles = "SystemFiles";
    public const string Thumbnail = "Thumbnail";
    public const string Videos = "Videos";
}
