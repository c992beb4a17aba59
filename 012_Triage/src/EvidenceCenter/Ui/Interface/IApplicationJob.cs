namespace EvidenceCenter.Ui.Interface
{
    /// <summary>
    /// The job an application controller runs for the whole application; the triage app has none.
    /// </summary>
    public interface IApplicationJob
    {
    }
}
