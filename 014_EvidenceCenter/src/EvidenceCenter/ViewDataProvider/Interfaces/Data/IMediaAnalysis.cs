/*
 * Media analysis switches for skin, guns, faces, face clustering, pornography, text with a
 * language id, and video keyframes, plus a typed Equals that compares two settings objects.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    public interface IMediaAnalysis
    {
        bool SkinAnalysis { get; set; }
        bool GunsAnalysis { get; set; }
        bool FacesAnalysis { get; set; }
        bool FaceClusteringAnalysis { get; set; }
        bool PornographyAnalysis { get; set; }
        bool TextAnalysis { get; set; }
        string LanguageForTextAnalysisID { get; set; }
        bool VideoKeyframeAnalysis { get; set; }
        bool Equals(IMediaAnalysis analysis);
    }
}
