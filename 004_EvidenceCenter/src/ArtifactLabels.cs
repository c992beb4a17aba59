/// <summary>
/// Holds shared label strings, each set once in the static constructor by passing a small integer
/// through TextUtil.ToInvariantString.
/// </summary>
public static class ArtifactLabels
{
    public static readonly string Label;
    public static readonly string Category;
    public static readonly string Title;
    public static readonly string Description;
    public static readonly string Subtitle;
    public static readonly string Value;
    public static readonly string Extra;
    public static readonly string Status;
    public static readonly string Source;
    public static readonly string Detail;
    public static readonly string Primary;
    public static readonly string Secondary;

    /// <summary>
    /// Only the inputs 0, 1 and 2 occur, so labels repeat: Label, Title and Source share 0, and
    /// Subtitle and Extra share 2.
    /// </summary>
    static ArtifactLabels()
    {
        Label = TextUtil.ToInvariantString(0);
        Category = TextUtil.ToInvariantString(1);
        Title = TextUtil.ToInvariantString(0);
        Description = TextUtil.ToInvariantString(1);
        Subtitle = TextUtil.ToInvariantString(2);
        Value = TextUtil.ToInvariantString(1);
        Extra = TextUtil.ToInvariantString(2);
        Status = TextUtil.ToInvariantString(1);
        Source = TextUtil.ToInvariantString(0);
        Detail = TextUtil.ToInvariantString(1);
        // Primary and Secondary copy Source and Detail, so these two lines must stay after those
        // fields are assigned.
        Primary = Source;
        Secondary = Detail;
    }
}
