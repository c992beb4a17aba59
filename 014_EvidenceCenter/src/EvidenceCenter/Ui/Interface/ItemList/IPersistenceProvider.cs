/*
 * Extends the base persistence provider with application settings held as read-write properties.
 * These cover remote download time, the Akka connection and client values, external tool paths and
 * flags, image and video analysis options, UI formats and settings strings. Three methods act on
 * the whole set: SafeSave, SaveCaseTreeOptions, which stores case tree options under a named
 * container, and ResetToDefault. Two more methods derive item properties from a master-detail
 * entity and update a DataSourceItem from new name, description, creator and time zone values.
 */
using System;
using EvidenceCenter.Base;
using EvidenceCenter.Options;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;

namespace EvidenceCenter.Ui.Interface.ItemList
{
    public interface IPersistenceProvider : IBasePersistenceProvider
    {
        IItemProperties PropertiesFromMasterDetailEntity(System.Collections.Generic.IEnumerable<object> items, IMasterDetailEntity masterDetailEntity);

        DataSourceItem UpdateIfRequired(DataSourceItem oldCase, string name, string description, string createdBy, string timeZoneId);

        /// <summary>
        /// Paired with the UseRemoteDownloadTime flag that follows.
        /// </summary>
        DateTime RemoteDownloadTime { get; set; }
        bool UseRemoteDownloadTime { get; set; }

        string AkkaProtocol { get; set; }
        string AkkaHost { get; set; }
        string AkkaPublicHost { get; set; }
        int AkkaPort { get; set; }
        int AkkaPublicPort { get; set; }
        string AkkaSslCertificateFilePath { get; set; }
        string AkkaSslPassword { get; set; }
        bool AkkaAutomaticClientConfiguration { get; set; }
        string AkkaClientIpAddress { get; set; }
        /// <summary>
        /// A ushort bounds this port to 0 through 65535. The int port properties get no such bound
        /// from their type.
        /// </summary>
        ushort AkkaClientIpPort { get; set; }
        string AkkaClientPublicIpAddress { get; set; }
        int AkkaClientPublicIpPort { get; set; }

        string VirusTotalApiKey { get; set; }
        string VolatilityDirectoryPath { get; set; }
        bool IsVolatilityAvailable { get; set; }
        bool IsVolatilityEnabled { get; set; }
        /// <summary>
        /// A float, so a version is held as a single number, such as 2.6.
        /// </summary>
        float VolatilityVersion { get; set; }
        bool ExtractVideoKeyFrameAutomatically { get; set; }
        /// <summary>
        /// Both key-frame settings are doubles, and this interface does not fix their units.
        /// </summary>
        double VideoKeyFramesChangeThreshold { get; set; }
        double VideoKeyFramesXSecondsForAFrame { get; set; }
        string TextRecognitionLanguageKey { get; set; }
        bool BlurThumbnails { get; set; }
        bool ShowRecognizedFaces { get; set; }
        bool DontBlurRecognizedFaces { get; set; }
        /// <summary>
        /// The recognition modes are plain ints rather than enums, so the implementation sets which
        /// values are allowed.
        /// </summary>
        int FaceRecognitionMode { get; set; }
        int SkinRecognitionMode { get; set; }
        bool IgnoreSmallImages { get; set; }
        int MinImageSize { get; set; }
        string CustomSignature { get; set; }
        string CaseDataRootDirectoryPath { get; set; }
        bool AlwaysOpenLastCase { get; set; }
        bool CheckUpdatesAutomatically { get; set; }
        bool LogProfileSearchFolders { get; set; }
        bool ShowStopAllRunningTasks { get; set; }
        bool ShowSaveAndExitDialog { get; set; }
        int NumberOfCoresToUse { get; set; }
        int EsHeapSizeGb { get; set; }
        /// <summary>
        /// An int, although its name reads like a flag.
        /// </summary>
        int UseImdiskMounting { get; set; }
        string Language { get; set; }
        string DefaultEncoding { get; set; }
        string DateFormat { get; set; }
        string TimeFormat { get; set; }
        string SearchSettings { get; set; }
        string CrossCaseSettings { get; set; }
        string HashAnalysisSettings { get; set; }
        string YaraScanSettings { get; set; }
        string SigmaSettings { get; set; }
        bool IsPremiumVirusTotalKey { get; set; }
        string SessionId { get; set; }
        string ClamAvPath { get; set; }

        /// <summary>
        /// Returns a bool, so callers check the result of saving.
        /// </summary>
        bool SafeSave();
        void SaveCaseTreeOptions(CaseTreeOptions caseTreeOptions, string settingsContainerName);
        void ResetToDefault();
    }
}
