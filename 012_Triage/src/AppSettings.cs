/*
 * Holds the triage application's settings as auto-properties on the instance, and implements the
 * persistence-provider contracts so shared UI code can reach them through an interface. Saving and
 * resetting are handed to the generated Triage.Properties.Settings.Default store. Key-frame
 * sensitivity is the one value kept in an explicit backing field, reached through a getter/setter
 * method pair instead of a property.
 */
using System;
using EvidenceCenter.Ui.Helpers;
using EvidenceCenter.Ui.Interface.ItemList;

internal class AppSettings : IPersistenceProvider, IBasePersistenceProvider
{
    /// <summary>
    /// Backing store for GetKeyFrameSensitivity and SetKeyFrameSensitivity. It starts at 0.0, the
    /// default for a double, until the setter is called.
    /// </summary>
    private double keyFrameSensitivity;

    public DateTime RemoteDownloadTime
    {
        get;
        set;
    }
    public bool UseRemoteDownloadTime
    {
        get;
        set;
    }
    public string AkkaProtocol
    {
        get;
        set;
    }
    public string AkkaHost
    {
        get;
        set;
    }
    public string AkkaPublicHost
    {
        get;
        set;
    }
    public int AkkaPort
    {
        get;
        set;
    }
    public int AkkaPublicPort
    {
        get;
        set;
    }
    public string AkkaSslCertificateFilePath
    {
        get;
        set;
    }
    public string AkkaSslPassword
    {
        get;
        set;
    }
    public bool AkkaAutomaticClientConfiguration
    {
        get;
        set;
    }
    public string AkkaClientIpAddress
    {
        get;
        set;
    }
    /// <summary>
    /// Typed as ushort, so the type itself keeps the client port within 0–65535. The int-typed
    /// ports around it accept any int, including negative values.
    /// </summary>
    public ushort AkkaClientIpPort
    {
        get;
        set;
    }
    public string AkkaClientPublicIpAddress
    {
        get;
        set;
    }
    public int AkkaClientPublicIpPort
    {
        get;
        set;
    }
    public string VirusTotalApiKey
    {
        get;
        set;
    }
    public string VolatilityDirectoryPath
    {
        get;
        set;
    }
    public bool IsVolatilityAvailable
    {
        get;
        set;
    }
    public bool IsVolatilityEnabled
    {
        get;
        set;
    }
    public float VolatilityVersion
    {
        get;
        set;
    }
    public bool ExtractVideoKeyFrameAutomatically
    {
        get;
        set;
    }
    public double VideoKeyFramesChangeThreshold
    {
        get;
        set;
    }

    /// <summary>
    /// Returns whatever SetKeyFrameSensitivity last stored, or 0.0 if it was never called. It is
    /// separate from VideoKeyFramesChangeThreshold, and the two values are not linked in this
    /// class.
    /// </summary>
    public double GetKeyFrameSensitivity()
    {
        return keyFrameSensitivity;
    }

    /// <summary>
    /// Stores the value unchanged, with no range check. Negative, NaN or infinite values are kept
    /// exactly as given and come back from the getter as they are.
    /// </summary>
    public void SetKeyFrameSensitivity(double value)
    {
        keyFrameSensitivity = value;
    }

    public double VideoKeyFramesXSecondsForAFrame
    {
        get;
        set;
    }
    public string TextRecognitionLanguageKey
    {
        get;
        set;
    }
    public bool BlurThumbnails
    {
        get;
        set;
    }
    public bool ShowRecognizedFaces
    {
        get;
        set;
    }
    public bool DontBlurRecognizedFaces
    {
        get;
        set;
    }
    public int FaceRecognitionMode
    {
        get;
        set;
    }
    public int SkinRecognitionMode
    {
        get;
        set;
    }
    public bool IgnoreSmallImages
    {
        get;
        set;
    }
    public int MinImageSize
    {
        get;
        set;
    }
    public string CustomSignature
    {
        get;
        set;
    }
    public string CaseDataRootDirectoryPath
    {
        get;
        set;
    }
    public bool AlwaysOpenLastCase
    {
        get;
        set;
    }
    public bool CheckUpdatesAutomatically
    {
        get;
        set;
    }
    public bool LogProfileSearchFolders
    {
        get;
        set;
    }
    public bool ShowStopAllRunningTasks
    {
        get;
        set;
    }
    public bool ShowSaveAndExitDialog
    {
        get;
        set;
    }
    public int NumberOfCoresToUse
    {
        get;
        set;
    }
    public int EsHeapSizeGb
    {
        get;
        set;
    }
    public int UseImdiskMounting
    {
        get;
        set;
    }
    public string Language
    {
        get;
        set;
    }
    public int Theme
    {
        get;
        set;
    }
    public string DefaultEncoding
    {
        get;
        set;
    }
    public string DateFormat
    {
        get;
        set;
    }
    public string TimeFormat
    {
        get;
        set;
    }
    public string SearchSettings
    {
        get;
        set;
    }
    public string CrossCaseSettings
    {
        get;
        set;
    }
    public string HashAnalysisSettings
    {
        get;
        set;
    }
    public string YaraScanSettings
    {
        get;
        set;
    }
    public string SigmaSettings
    {
        get;
        set;
    }
    public double ScalingFactor
    {
        get;
        set;
    }
    public bool IsPremiumVirusTotalKey
    {
        get;
        set;
    }
    public string SessionId
    {
        get;
        set;
    }
    public string ClamAvPath
    {
        get;
        set;
    }
    /// <summary>
    /// Passes Settings.Default to ExceptionHelper.SafeSave and returns its bool result directly. It
    /// reads none of this instance's auto-properties.
    /// </summary>
    public bool SafeSave()
    {
        return ExceptionHelper.SafeSave(Triage.Properties.Settings.Default);
    }

    /// <summary>
    /// Resets the shared Settings.Default instance to its default values. The auto-properties of
    /// this object are separate instance state, and this call leaves them as they were.
    /// </summary>
    public void ResetToDefault()
    {
        Triage.Properties.Settings.Default.Reset();
    }

    /// <summary>
    /// The triage app keeps no case, case tree or item properties: these members of the
    /// persistence contract are not supported here and always throw.
    /// </summary>
    IItemProperties IPersistenceProvider.PropertiesFromMasterDetailEntity(System.Collections.Generic.IEnumerable<object> items, IMasterDetailEntity masterDetailEntity)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Explicit interface implementation, so it can only be called through an IPersistenceProvider
    /// reference. Code holding an AppSettings reference cannot see it, and NotSupportedException
    /// reaches only callers that go through the contract.
    /// </summary>
    EvidenceCenter.Options.DataSourceItem IPersistenceProvider.UpdateIfRequired(EvidenceCenter.Options.DataSourceItem oldCase, string name, string description, string createdBy, string timeZoneId)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Like the other explicit members, it throws before settingsContainerName or caseTreeOptions
    /// is examined. Passing null therefore also yields NotSupportedException rather than an
    /// argument exception.
    /// </summary>
    void IPersistenceProvider.SaveCaseTreeOptions(EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree.CaseTreeOptions caseTreeOptions, string settingsContainerName)
    {
        throw new NotSupportedException();
    }
}
