public enum ProfileItemKind
{
    Unknown,
    Application,
    Email,
    Image,
    Photo,
    Text
}
