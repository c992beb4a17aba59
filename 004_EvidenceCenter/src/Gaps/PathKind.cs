public enum PathKind
{
    Kind5 = 5,
    Kind6 = 6
}
