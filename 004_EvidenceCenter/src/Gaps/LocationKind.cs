public enum LocationKind
{
    Location0 = 0
}
