namespace EvidenceCenter.Base
{
    /// <summary>A recorded route: its addresses and description are indexed, its type and activity counted.</summary>
    public interface ITrack : IProfileItemKeyAbstraction
    {
        string StartingAddress { get; }

        string FinalAddress { get; }

        string Description { get; }

        CaseSensitivity Type { get; }

        ExportFormat Activity { get; }
    }
}
