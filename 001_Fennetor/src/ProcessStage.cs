/// <summary>
/// The stage of reading a record a value kind is checked against.
/// </summary>
public enum ProcessStage
{
    Start,
    Open,
    Parse,
    Validate
}
