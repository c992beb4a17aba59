/*
 * Describes one protocol capability by key, display name and tooltip, plus an artifact flag.
 */
namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Cloud
{
    public interface IProtocolCapabilityInfo
    {
        string Key { get; }

        string DisplayName { get; }

        string TooltipText { get; }

        bool IsArtifact { get; }
    }
}
