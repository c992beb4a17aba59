namespace EvidenceCenter.Base.Engine
{
    /// <summary>
    /// What started an engine task: a custom run set up by the user, or a run that waits on the
    /// user's input.
    /// </summary>
    public enum Subject
    {
        Custom,
        UserInput
    }
}
