/*
 * Maps an IncidentInvestigationType to the icon file name displayed for it. Eleven public
 * constants name the icons specific to incident investigation. GetIconName's switch returns one of
 * these constants, a shared name from IcoHelper, or a literal .ico name. Many types are stacked on
 * one case and so share an icon, and any type not named in the switch gets an empty string.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Helpers;

namespace Fennetor.Ui.Icons
{
    public static class IncidentInvestigationIcons
    {
        /// <summary>
        /// These are const, so their values are compiled into any code that refers to them.
        /// Changing a file name here therefore requires rebuilding those callers as well.
        /// </summary>
        public const string AccessibilityFeatures = "AccessibilityFeatures.ico";
        public const string AppInitDll = "AppInitDll.ico";
        public const string BrowserExtensions = "BrowserExtensions.ico";
        public const string ChangeDefaultFileAssociation = "ChangeDefaultFileAssociation.ico";
        public const string EvidenceOfExecution = "EvidenceOfExecution.ico";
        public const string LogonScripts = "LogonScripts.ico";
        public const string ModifyExistingService = "ModifyExistingService.ico";
        public const string RemoteConnections = "RemoteConnections.ico";
        public const string ScheduledTask = "ScheduledTask.ico";
        public const string StartupFolder = "StartupFolder.ico";
        public const string WmiEventSubscription = "WmiEventSubscription.ico";

        /// <summary>
        /// Callers get "" for an unmapped type rather than an exception, matching the fallback in
        /// HistoryTypeIcons.GetIconName.
        /// </summary>
        public static string GetIconName(IncidentInvestigationType type)
        {
            switch (type)
            {
                //Windows incident investigation
                case IncidentInvestigationType.WindowsAccessibilityFeatures:
                    return AccessibilityFeatures;
                // Stacked case labels share a single return. For example, both WindowsAppInit and
                // WindowsAppCertDlls yield "AppInitDll.ico".
                case IncidentInvestigationType.WindowsAppInit:
                case IncidentInvestigationType.WindowsAppCertDlls:
                    return AppInitDll;
                case IncidentInvestigationType.WindowsBrowserExtension:
                    return BrowserExtensions;
                // Three connection-related types, including the two _4624 and brute variants, all
                // share "RemoteConnections.ico".
                case IncidentInvestigationType.WindowsRemoteConnections:
                case IncidentInvestigationType.WindowsRdpBruteConnections:
                case IncidentInvestigationType.WindowsRdpSuccessfulConnections_4624:
                    return RemoteConnections;
                case IncidentInvestigationType.WindowsChangeFileAssociations:
                    return ChangeDefaultFileAssociation;
                case IncidentInvestigationType.WindowsLogonScripts:
                    return LogonScripts;
                case IncidentInvestigationType.WindowsModifyExistingService:
                    return ModifyExistingService;
                case IncidentInvestigationType.WindowsScheduledTask:
                    return ScheduledTask;
                case IncidentInvestigationType.WindowsStartupProgramm:
                case IncidentInvestigationType.WindowsStartupFolder:
                    return StartupFolder;
                case IncidentInvestigationType.WindowsWMIEventSubscription:
                    return WmiEventSubscription;
                // None of these ten types has a dedicated constant above, so all of them reuse
                // IcoHelper.SystemEventLogIco.
                case IncidentInvestigationType.WindowsUnknown:
                case IncidentInvestigationType.WindowsMaliciousResources:
                case IncidentInvestigationType.WindowsEventLogClear:
                case IncidentInvestigationType.WindowsAccountActivity_4624:
                case IncidentInvestigationType.WindowsAccountsActivity_4625:
                case IncidentInvestigationType.WindowsAccountLogoff_4634:
                case IncidentInvestigationType.WindowsSuccessfulSudo:
                case IncidentInvestigationType.WindowsUnsuccessfulSudo:
                case IncidentInvestigationType.WindowsHistoricalSuspiciousAutomation:
                case IncidentInvestigationType.WindowsLateBootTimeHistory:
                    return IcoHelper.SystemEventLogIco;
                // Only WindowsEvidenceOfExecution gets the EvidenceOfExecution constant.
                // WindowsAppHistoryEvidenceOfExecution falls into the next group instead and gets
                // the registry artifacts icon.
                case IncidentInvestigationType.WindowsEvidenceOfExecution:
                    return EvidenceOfExecution;
                case IncidentInvestigationType.WindowsAppHistoryEvidenceOfExecution:
                case IncidentInvestigationType.WindowsBITSJobs:
                case IncidentInvestigationType.WindowsUserAssists:
                case IncidentInvestigationType.WindowsRDPConnections:
                case IncidentInvestigationType.WindowsFirewallChanges:
                case IncidentInvestigationType.WindowsLargeUploadHistory:
                case IncidentInvestigationType.WindowsShimCache:
                case IncidentInvestigationType.WindowsAmCache:
                    return IcoHelper.RegistryArtifactsIco;
                // These cases use a literal name rather than a constant. It is the same
                // "file_link.ico" that HistoryTypeIcons uses for its link-like history types.
                case IncidentInvestigationType.LinkUrlHistoriWindowsStartupProgramm:
                case IncidentInvestigationType.TaskSchedulerImage:
                    return "file_link.ico";

                //Browser incident investigation
                case IncidentInvestigationType.BrowserMaliciousUrl:
                    return IcoHelper.BrowsersDownloadIco;

                // These four types sit outside the Windows and browser groups. They reuse generic
                // IcoHelper names, except NetLocalGroupHistory, which uses the literal "list.ico".
                case IncidentInvestigationType.WmiClassHistory:
                    return IcoHelper.DocumentIco;
                case IncidentInvestigationType.NetLocalGroupHistory:
                    return "list.ico";
                case IncidentInvestigationType.HistoryByType:
                case IncidentInvestigationType.UnknownFileNames:
                    return IcoHelper.FileIco;
                // Any value not named above, including WindowsUnknown's neighbours that are not
                // listed, returns string.Empty.
                default:
                    return string.Empty;
            }
        }
    }
}
