/// <summary>
/// Statuses of profiles in History
/// </summary>
public enum ProfileHistoryStatus
{
    /// <summary>
    /// Default value of the enum, so an unset status reads as not extracted.
    /// </summary>
    NotExtracted,
    InProcess,
    /// <summary>
    /// Extracted with no problems
    /// </summary>
    Success,
    /// <summary>
    /// Extracted with some info missed
    /// </summary>
    Errors,
    /// <summary>
    /// Extracted with failure
    /// </summary>
    Failed,
    Found,
    Updated,
    Invalid
}
