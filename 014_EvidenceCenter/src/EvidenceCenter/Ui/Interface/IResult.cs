namespace EvidenceCenter.Ui.Interface
{
    /// <summary>
    /// Information on one analyzer, from which an analyzer type is created.
    /// </summary>
    public interface IResult
    {
    }
}
