namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    /// <summary>
    /// Marks a factory of view models, so the container can bind all of them alike.
    /// </summary>
    public interface IFactory
    {
    }
}
