/*
 * Dashboard summary of a disk's analysis options, each given as a string; six of them have setters
 * (FileAnalysis, CarvingType, DataSourceAnalysis, CarvedAndEmbeddedDataAnalysis, YaraScan and
 * Sigma) and the other seven are read-only.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.Data.Dashboard
{
    public interface IDiskAnalysisOptionsData
    {
        string FileAnalysis { get; set; }
        string CarvingType { get; set; }
        string EncryptionDetection { get; }
        string KeyframeExtraction { get; }
        string PictureAnalysis { get; }
        string HashSets { get; }
        string HashAlgorithms { get; }
        string ArtifactsChecked { get; }
        string ProfileAnalysisType { get; }
        string DataSourceAnalysis { get; set; }
        string CarvedAndEmbeddedDataAnalysis { get; set; }
        string YaraScan { get; set; }
        string Sigma { get; set; }
    }
}
