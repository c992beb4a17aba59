/// <summary>
/// What a search request looks for: a word, the words of a file, a regular expression (typed or
/// from a file), or predefined searches. Stored by name.
/// </summary>
public enum SearchType
{
    None = 0,

    Word = 1,

    File = 2,

    Regexp = 3,

    RegexpFromFile = 4,

    Predefined = 5,
}
