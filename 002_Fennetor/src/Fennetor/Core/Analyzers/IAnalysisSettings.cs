/*
 * Groups the options an analysis run reads: text encoding as an object and as a string; face, skin
 * and text recognition choices; video key-frame thresholds; small-image filtering; cores, Java
 * heap, and the Xms and Xmx JVM values; date and time formats; Volatility path, availability,
 * enablement and version; a custom signature, session id and ClamAV path; and the search,
 * cross-case, hash, YARA and Sigma settings objects. Language and CrossCaseSettings are the only
 * members with setters.
 */
using System.Text;
using Fennetor.Core.DataModel;

namespace Fennetor.Core.Analyzers
{
    public interface IAnalysisSettings
    {
        string Language { get; set; }

        Encoding DefaultEncoding { get; }

        string DefaultEncodingStr { get; }

        bool LogProfileSearchFolders { get; }

        bool ShowRecognizedFaces { get; }

        double VideoKeyFramesChangeThreshold { get; }

        bool ExtractKeyFrameAutomatically { get; }

        string TextRecognitionLanguageKey { get; }

        int FaceRecognitionMode { get; }

        int SkinRecognitionMode { get; }

        double VideoKeyFramesXSecondsForAFrame { get; }

        bool IgnoreSmallImages { get; }

        int MinImageSize { get; }

        int UseImdiskMounting { get; }

        int NumberOfCoresToUse { get; }

        int JavaHeapSize { get; }

        int EsXmsJvmParameter { get; }

        int EsXmxJvmParameter { get; }

        string DateFormat { get; }

        string TimeFormat { get; }

        string VolatilityDirectoryPath { get; }

        bool IsVolatilityAvailable { get; }

        bool IsVolatilityEnabled { get; }

        float VolatilityVersion { get; }

        SearchSettings SearchSettings { get; }

        CrossCaseSettings CrossCaseSettings { get; set; }

        string CustomSignature { get; }

        HashAnalysisSettings HashAnalysisSettings { get; }
        
        YaraScanSettings YaraScanSettings { get; }
        
        SigmaSettings SigmaSettings { get; }

        string SessionId { get; }

        string ClamAvPath { get; }
    }
}
