namespace EvidenceCenter.Base
{
    /// <summary>A changed default file association found in the registry.</summary>
    public interface IChangeDefaultFileAssociationItem : IProfileItemKeyAbstraction
    {
    }
}
