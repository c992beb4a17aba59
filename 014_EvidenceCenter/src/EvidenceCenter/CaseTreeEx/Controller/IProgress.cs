namespace EvidenceCenter.CaseTreeEx.Controller
{
    /// <summary>
    /// Receives the progress of a long bookmarking run.
    /// </summary>
    public interface IProgress
    {
    }
}
