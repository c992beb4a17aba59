namespace EvidenceCenter.Ui
{
    /// <summary>
    /// A UI controller whose resources are released when the case or view closes.
    /// </summary>
    public interface IDisposableBase
    {
    }
}
