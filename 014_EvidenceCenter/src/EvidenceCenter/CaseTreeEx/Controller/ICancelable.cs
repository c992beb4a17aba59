namespace EvidenceCenter.CaseTreeEx.Controller
{
    /// <summary>
    /// Lets a long bookmarking run be cancelled.
    /// </summary>
    public interface ICancelable
    {
    }
}
