/*
 * Gathers the string ids that tutorial steps use to refer to UI elements, grouped by screen or
 * dialog through their prefixes. Each id is a plain string, so it can serve directly as a key in
 * TutorialActionHelper's step table, where matching goes by the string value and not by the field
 * name.
 */
namespace Base.Ui.WPF.Model.Tutorial
{
    /// <summary>
    /// The fields are static readonly rather than const, so their values are read at run time and
    /// cannot be used in attribute arguments or switch case labels.
    /// </summary>
    public static class TutorialElementIDs
    {
        /// <summary>
        /// Id's for general dialogs.
        /// </summary>
        public static readonly string AddDataSourceHome = "AddDataSourceHome";

        /// <summary>
        /// Id's for ADS Wizard representation.
        /// </summary>
        public static readonly string ADSWizardDialog_CancelButton = "ADSWizardDialog_CancelButton";
        /// <summary>
        /// The wizard's navigation ids are separate from the Dialogs_ ids below, so a step that
        /// targets a wizard button does not match a plain dialog's Cancel or OK.
        /// </summary>
        public static readonly string ADSWizardDialog_NextButton = "ADSWizardDialog_NextButton";
        public static readonly string ADSWizardDialog_FinishButton = "ADSWizardDialog_FinishButton";

        /// <summary>
        /// Id's for simple dialogs.
        /// </summary>
        public static readonly string Dialogs_CancelButton = "Dialogs_CancelButton";
        public static readonly string Dialogs_OkButton = "Dialogs_OkButton";

        /// <summary>
        /// Id of the menubar button.
        /// </summary>
        public static readonly string MenuBtn = "MenuBtn";
        /// <summary>
        /// MenuList and MenuBtn are distinct strings, so the menu button and the menu list are
        /// separate targets.
        /// </summary>
        public static readonly string MenuList = "MenuList";

        /// <summary>
        /// Id of the HomeView StartAdsWizard user control.
        /// </summary>
        public static readonly string StartAdsWizard = "StartAdsWizard";

        /// <summary>
        /// Id of the HomeView user control.
        /// </summary>
        public static readonly string HomeScreen = "HomeScreen";
        /// <summary>
        /// The HomeScreen_ prefix groups these ids with HomeScreen, but each one is still a
        /// separate key.
        /// </summary>
        public static readonly string HomeScreen_VideoTutorialsLinkBlock = "HomeScreen_VideoTutorialsLinkBlock";
        public static readonly string HomeScreen_VideoTutorialsFirstVideo = "HomeScreen_VideoTutorialsFirstVideo";
        public static readonly string HomeScreen_SettingsButton = "HomeScreen_SettingsButton";

        /// <summary>
        /// Id's for settings window in HomeView.
        /// </summary>
        public static readonly string HomeScreen_SettingsDialog = "HomeScreen_SettingsDialog";
        public static readonly string HomeScreen_SettingsDialog_ApplicationFolder = "HomeScreen_SettingsDialog_ApplicationFolder";
        public static readonly string HomeScreen_SettingsDialog_CpuCoresAndMemory = "HomeScreen_SettingsDialog_CpuCoresAndMemory";
        /// <summary>
        /// These two buttons carry the HomeScreen_ prefix rather than HomeScreen_SettingsDialog_,
        /// so by their ids they belong to the home view and not the settings dialog.
        /// </summary>
        public static readonly string HomeScreen_ProductReferenceButton = "HomeScreen_ProductReferenceButton";
        public static readonly string HomeScreen_CreateCaseButton = "HomeScreen_CreateCaseButton";

        /// <summary>
        /// CreateCaseDialog names the whole dialog, and the other CreateCaseDialog_ ids name its
        /// fields and its create button.
        /// </summary>
        public static readonly string CreateCaseDialog_CaseFolder = "CreateCaseDialog_CaseFolder";
        public static readonly string CreateCaseDialog_CaseName = "CreateCaseDialog_CaseName";
        public static readonly string CreateCaseDialog_Timezone = "CreateCaseDialog_Timezone";
        public static readonly string CreateCaseDialog_DatabaseEngine = "CreateCaseDialog_DatabaseEngine";
        public static readonly string CreateCaseDialog = "CreateCaseDialog";
        public static readonly string CreateCaseDialog_CreateButton = "CreateCaseDialog_CreateButton";

        /// <summary>
        /// Id of the Dashboard user control.
        /// </summary>
        public static readonly string Dashboard = "Dashboard";
        public static readonly string Dashboard_ApplicationTypes = "Dashboard_ApplicationTypes";
        public static readonly string Dashboard_Artifacts = "Dashboard_Artifacts";
        public static readonly string Dashboard_DataSource = "Dashboard_DataSource";
        public static readonly string Dashboard_Actions = "Dashboard_Actions";
        public static readonly string Dashboard_AutomaticSearch = "Dashboard_AutomaticSearch";
        /// <summary>
        /// Here the value differs from the field name because it ends in Btn, so an element tagged
        /// with this id must use "Dashboard_AddDataSourceBtn".
        /// </summary>
        public static readonly string Dashboard_AddDataSourceButton = "Dashboard_AddDataSourceBtn";

        /// <summary>
        /// Id's for ADS Wizard steps.
        /// </summary>
        public static readonly string AddDataSource_AddExistingButton = "AddDataSource_AddExisting";
        /// <summary>
        /// AddDataSource_AddExistingButton just above holds a value without the Button suffix, so
        /// its name and its string also differ.
        /// </summary>
        public static readonly string AddDataSource_AddExisting_TypesButtons = "AddDataSource_AddExisting_TypesButtons";
        public static readonly string AddDataSource_AddExisting_ImageButton = "AddDataSource_AddExisting_ImageButton";
        public static readonly string AddDataSource_SelectImageParts_TreeBlock = "AddDataSource_SelectImageParts_TreeBlock";
        /// <summary>
        /// The value says SelectAnalysisParts while the field says CarvingAndAnalysisTypes, so
        /// matching needs "AddDataSource_SelectAnalysisParts_Table".
        /// </summary>
        public static readonly string AddDataSource_CarvingAndAnalysisTypes_Table = "AddDataSource_SelectAnalysisParts_Table";
        public static readonly string AddDataSource_SelectAdvancedAnalysisOptions_ProfileCombobox = "AddDataSource_SelectAdvancedAnalysisOptions_ProfileCombobox";
        public static readonly string AddDataSource_SelectAdvancedAnalysisOptions_ArtifactTypes = "AddDataSource_SelectAdvancedAnalysisOptions_ArtifactTypes";
        public static readonly string AddDataSource_SelectAdvancedAnalysisOptions_Hashes = "AddDataSource_SelectAdvancedAnalysisOptions_Hashes";
        public static readonly string AddDataSource_SelectAdvancedAnalysisOptions_Media = "AddDataSource_SelectAdvancedAnalysisOptions_Media";
        public static readonly string AddDataSource_SelectAdvancedAnalysisOptions_Encryption = "AddDataSource_SelectAdvancedAnalysisOptions_Encryption";
        public static readonly string AddDataSource_ReviewPage = "AddDataSource_ReviewPage";
        public static readonly string AddDataSource_CompleteButton = "AddDataSource_CompleteButton";
    }
}
