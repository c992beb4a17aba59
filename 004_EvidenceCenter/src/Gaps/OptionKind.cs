public enum OptionKind
{
    Basic,
    Custom,
    Experimental,
    Full,
    Legacy,
    Standard
}
