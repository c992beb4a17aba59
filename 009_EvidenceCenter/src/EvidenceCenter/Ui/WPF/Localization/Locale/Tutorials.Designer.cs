namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    public static class Tutorials {
        public static string WelcomeWindowTitle0 => LocalizationHelper.GetLocalizedStringResource("Tutorials_WelcomeWindowTitle0");
            
        public static string WelcomeWindowText => LocalizationHelper.GetLocalizedStringResource("Tutorials_WelcomeWindowText");
            
        public static string SelectTutorialMode => LocalizationHelper.GetLocalizedStringResource("Tutorials_SelectTutorialMode");
            
        public static string ShowFullMode => LocalizationHelper.GetLocalizedStringResource("Tutorials_ShowFullMode");
            
        public static string ShowFirstTimeMode => LocalizationHelper.GetLocalizedStringResource("Tutorials_ShowFirstTimeMode");
            
        public static string DoNotShowMode => LocalizationHelper.GetLocalizedStringResource("Tutorials_DoNotShowMode");
            
        public static string FstScenarioName => LocalizationHelper.GetLocalizedStringResource("Tutorials_FstScenarioName");
            
        public static string FstScenarioDescription0 => LocalizationHelper.GetLocalizedStringResource("Tutorials_FstScenarioDescription0");
            
        public static string TutorialVideos => LocalizationHelper.GetLocalizedStringResource("Tutorials_TutorialVideos");
            
        public static string ProductSettings => LocalizationHelper.GetLocalizedStringResource("Tutorials_ProductSettings");
            
        public static string ApplicationFolderOption => LocalizationHelper.GetLocalizedStringResource("Tutorials_ApplicationFolderOption");
            
        public static string CPUAndMemoryUsage => LocalizationHelper.GetLocalizedStringResource("Tutorials_CPUAndMemoryUsage");
            
        public static string ApplySettingsTitle => LocalizationHelper.GetLocalizedStringResource("Tutorials_ApplySettingsTitle");
            
        public static string ProductReferenceTitle => LocalizationHelper.GetLocalizedStringResource("Tutorials_ProductReferenceTitle");
            
        public static string CreateNewCase => LocalizationHelper.GetLocalizedStringResource("Tutorials_CreateNewCase");
            
        public static string NewCaseOptions => LocalizationHelper.GetLocalizedStringResource("Tutorials_NewCaseOptions");
            
        public static string CompleteNewCaseCreation => LocalizationHelper.GetLocalizedStringResource("Tutorials_CompleteNewCaseCreation");
            
        public static string CongratulationsTitle => LocalizationHelper.GetLocalizedStringResource("Tutorials_CongratulationsTitle");
            
        public static string VideoHelp => LocalizationHelper.GetLocalizedStringResource("Tutorials_VideoHelp");
            
        public static string VideoHelpFirstVideo => LocalizationHelper.GetLocalizedStringResource("Tutorials_VideoHelpFirstVideo");
            
        public static string ClickSettings => LocalizationHelper.GetLocalizedStringResource("Tutorials_ClickSettings");
            
        public static string SettingsWindow => LocalizationHelper.GetLocalizedStringResource("Tutorials_SettingsWindow");
            
        public static string SettingsAppFolder => LocalizationHelper.GetLocalizedStringResource("Tutorials_SettingsAppFolder");
            
        public static string SettingsCpuMemory => LocalizationHelper.GetLocalizedStringResource("Tutorials_SettingsCpuMemory");
            
        public static string ApplySettings => LocalizationHelper.GetLocalizedStringResource("Tutorials_ApplySettings");
            
        public static string ProductReference => LocalizationHelper.GetLocalizedStringResource("Tutorials_ProductReference");
            
        public static string CreateCaseBtn0 => LocalizationHelper.GetLocalizedStringResource("Tutorials_CreateCaseBtn0");
            
        public static string CaseName => LocalizationHelper.GetLocalizedStringResource("Tutorials_CaseName");
            
        public static string CaseFolder => LocalizationHelper.GetLocalizedStringResource("Tutorials_CaseFolder");
            
        public static string Timezone => LocalizationHelper.GetLocalizedStringResource("Tutorials_Timezone");
            
        public static string DatabaseEngine => LocalizationHelper.GetLocalizedStringResource("Tutorials_DatabaseEngine");
            
        public static string CreateCaseToContinue => LocalizationHelper.GetLocalizedStringResource("Tutorials_CreateCaseToContinue");
            
        public static string CompletedFstTutorial0 => LocalizationHelper.GetLocalizedStringResource("Tutorials_CompletedFstTutorial0");
            
        public static string SndScenarioName => LocalizationHelper.GetLocalizedStringResource("Tutorials_SndScenarioName");
            
        public static string SndScenarioDescription => LocalizationHelper.GetLocalizedStringResource("Tutorials_SndScenarioDescription");
            
        public static string ApplicationTypes => LocalizationHelper.GetLocalizedStringResource("Tutorials_ApplicationTypes");
            
        public static string Artifacts => LocalizationHelper.GetLocalizedStringResource("Tutorials_Artifacts");
            
        public static string DataSource => LocalizationHelper.GetLocalizedStringResource("Tutorials_DataSource");
            
        public static string ClickMenuToContinue => LocalizationHelper.GetLocalizedStringResource("Tutorials_ClickMenuToContinue");
            
        public static string Menu => LocalizationHelper.GetLocalizedStringResource("Tutorials_Menu");
            
        public static string Actions => LocalizationHelper.GetLocalizedStringResource("Tutorials_Actions");
            
        public static string AutomaticSearch => LocalizationHelper.GetLocalizedStringResource("Tutorials_AutomaticSearch");
            
        public static string CompletedSndTutorial => LocalizationHelper.GetLocalizedStringResource("Tutorials_CompletedSndTutorial");
            
        public static string ClickNextToContinue => LocalizationHelper.GetLocalizedStringResource("Tutorials_ClickNextToContinue");
            
        public static string AddDataSourceScenarioName => LocalizationHelper.GetLocalizedStringResource("Tutorials_AddDataSourceScenarioName");
            
        public static string AddDataSourceScenarioDescription => LocalizationHelper.GetLocalizedStringResource("Tutorials_AddDataSourceScenarioDescription");
            
        public static string AddDataSourceButton => LocalizationHelper.GetLocalizedStringResource("Tutorials_AddDataSourceButton");
            
        public static string ClickAddExistingToContinue => LocalizationHelper.GetLocalizedStringResource("Tutorials_ClickAddExistingToContinue");
            
        public static string AddExistingButtons => LocalizationHelper.GetLocalizedStringResource("Tutorials_AddExistingButtons");
            
        public static string ClickImageToContinue => LocalizationHelper.GetLocalizedStringResource("Tutorials_ClickImageToContinue");
            
        public static string SelectImageParts => LocalizationHelper.GetLocalizedStringResource("Tutorials_SelectImageParts");
            
        public static string CarvingAndAnalysisTypes => LocalizationHelper.GetLocalizedStringResource("Tutorials_CarvingAndAnalysisTypes");
            
        public static string ComboboxProfiles => LocalizationHelper.GetLocalizedStringResource("Tutorials_ComboboxProfiles");
            
        public static string ArtifactsList => LocalizationHelper.GetLocalizedStringResource("Tutorials_ArtifactsList");
            
        public static string HashOptions => LocalizationHelper.GetLocalizedStringResource("Tutorials_HashOptions");
            
        public static string MediaOptions => LocalizationHelper.GetLocalizedStringResource("Tutorials_MediaOptions");
            
        public static string EncryptionOptions => LocalizationHelper.GetLocalizedStringResource("Tutorials_EncryptionOptions");
            
        public static string ReviewPage => LocalizationHelper.GetLocalizedStringResource("Tutorials_ReviewPage");
            
        public static string ClickCompleteToContinue => LocalizationHelper.GetLocalizedStringResource("Tutorials_ClickCompleteToContinue");
            
        public static string CompletedADSTutorial => LocalizationHelper.GetLocalizedStringResource("Tutorials_CompletedADSTutorial");
            
        public static string CancelTooltip => LocalizationHelper.GetLocalizedStringResource("Tutorials_CancelTooltip");
            
        public static string PreviousTooltip => LocalizationHelper.GetLocalizedStringResource("Tutorials_PreviousTooltip");
            
        public static string Next => LocalizationHelper.GetLocalizedStringResource("Tutorials_Next");
            
        public static string CompletedTooltip => LocalizationHelper.GetLocalizedStringResource("Tutorials_CompletedTooltip");
            
        public static string ScenarioPrefix => LocalizationHelper.GetLocalizedStringResource("Tutorials_ScenarioPrefix");
            
        public static string StepOrderFormat => LocalizationHelper.GetLocalizedStringResource("Tutorials_StepOrderFormat");
    }
}
