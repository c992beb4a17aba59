[System.Flags]
public enum SearchFlags
{
    Enabled = 1,
    Required = 2
}
