/// <summary>
/// Whether a carved record was found switched on (set) or off in its source.
/// </summary>
public enum OnOffState
{
    Off = 0,
    On = 1
}
