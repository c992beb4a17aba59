/*
 * Builds the fixed set of three tutorial scenarios in code: home, dashboard and adding a data
 * source. It also resolves localized text for them. InitScenarios returns a new list with each
 * scenario's type, its name and description keys, and an ordered list of steps. TutorialScenario
 * reads its Name and Description back through GetLocalizedFromKey. A few step texts are formatted
 * once here from resource templates and license constants, while most others are passed as
 * resource keys. No scenario here gets its ScenarioActions set; that is left to
 * TutorialScenario.UpdateActions.
 */
using EvidenceCenter.Ui.WPF.Localization;
using System.Collections.Generic;

namespace Base.Ui.WPF.Model.Tutorial
{
    /// <summary>
    /// Stateless: every member is static and there are no fields, so each call works only from its
    /// argument and the localization resources.
    /// </summary>
    public static class TutorialScenariosHelper
    {
        /// <summary>
        /// Each call creates new scenario and step objects, so state held on a list returned
        /// earlier is not shared with a list from a later call.
        /// </summary>
        public static List<TutorialScenario> InitScenarios()
        {
            // Each of these three resources is used as a composite format template. The first
            // receives the product-with-company name as {0} and the company name as {1}; the other
            // two receive only the company name as {0}. string.Format throws FormatException if a
            // template refers to an index beyond the arguments given.
            string fstScenarioDescription = string.Format(LocalizationHelper.GetLocalizedStringResource("Tutorials_FstScenarioDescription0"), Fennetor.Core.License.Constants.ProductNameWithCompanyName, Fennetor.Core.License.Constants.CompanyName);
            // Becomes the text of the home scenario's create-case step.
            string createNewCaseLabel = string.Format(LocalizationHelper.GetLocalizedStringResource("Tutorials_CreateCaseBtn0"), Fennetor.Core.License.Constants.CompanyName);
            // The last home step shows this formatted text, while the last dashboard and data
            // source steps pass resource keys.
            string fstLastStepLabel = string.Format(LocalizationHelper.GetLocalizedStringResource("Tutorials_CompletedFstTutorial0"), Fennetor.Core.License.Constants.CompanyName);

            // Scenarios and steps keep the order listed here. Each TutorialStep is built from an
            // element ID, a title and a text; the ID is string.Empty where no element is tied to
            // the step. Title and text are mostly resource keys, but can also be literal text such
            // as "Dashboard" or a string already formatted above.
            var scenarios = new List<TutorialScenario>()
            {
                new TutorialScenario()
                {
                    // Home is the only type that TutorialScenario.IsAvailable accepts without a
                    // current case. So this first scenario, which ends by creating a case, can
                    // always be opened, while the other two need a case to exist.
                    Type = TutorialScenarioType.Home,
                    NameKey = "Tutorials_FstScenarioName",
                    DescriptionKey = "Tutorials_FstScenarioDescription",
                    Steps = new List<TutorialStep>()
                    {
                        new TutorialStep(string.Empty, "Tutorials_FstScenarioName", fstScenarioDescription)
                        {
                            // The home and dashboard scenarios each open with an information step
                            // that has no element ID and reuses the scenario's name key as its
                            // title. Here its text is the description formatted above rather than
                            // a key.
                            IsInfoStep = true
                        },
                        new TutorialStep(TutorialElementIDs.HomeScreen_VideoTutorialsLinkBlock, "Tutorials_TutorialVideos", "Tutorials_VideoHelp"),
                        new TutorialStep(TutorialElementIDs.HomeScreen_VideoTutorialsFirstVideo, "Tutorials_TutorialVideos", "Tutorials_VideoHelpFirstVideo")
                        {
                            ShowNextButton = false,
                            Type = StepType.ElementClick
                        },
                        new TutorialStep(TutorialElementIDs.HomeScreen_SettingsButton, "Tutorials_ProductSettings", "Tutorials_ClickSettings")
                        {
                            ShowNextButton = false,
                            Type = StepType.ElementClick
                        },
                        new TutorialStep(TutorialElementIDs.HomeScreen_SettingsDialog_ApplicationFolder, "Tutorials_ApplicationFolderOption", "Tutorials_SettingsAppFolder"),
                        new TutorialStep(TutorialElementIDs.HomeScreen_SettingsDialog_CpuCoresAndMemory, "Tutorials_CPUAndMemoryUsage", "Tutorials_SettingsCpuMemory"),
                        new TutorialStep(TutorialElementIDs.Dialogs_OkButton, "Tutorials_ApplySettingsTitle", "Tutorials_ApplySettings")
                        {
                            ShowNextButton = false,
                            Type = StepType.ElementClick
                        },
                        new TutorialStep(TutorialElementIDs.HomeScreen_ProductReferenceButton, "Tutorials_ProductReferenceTitle", "Tutorials_ProductReference"),
                        new TutorialStep(TutorialElementIDs.HomeScreen_CreateCaseButton, "Tutorials_CreateNewCase", createNewCaseLabel)
                        {
                            ShowNextButton = false,
                            Type = StepType.ElementClick
                        },
                        new TutorialStep(TutorialElementIDs.CreateCaseDialog_CaseName, "Tutorials_NewCaseOptions", "Tutorials_CaseName"),
                        new TutorialStep(TutorialElementIDs.CreateCaseDialog_CaseFolder, "Tutorials_NewCaseOptions", "Tutorials_CaseFolder"),
                        new TutorialStep(TutorialElementIDs.CreateCaseDialog_Timezone, "Tutorials_NewCaseOptions", "Tutorials_Timezone"),
                        new TutorialStep(TutorialElementIDs.CreateCaseDialog_CreateButton, "Tutorials_CompleteNewCaseCreation", "Tutorials_CreateCaseToContinue")
                        {
                            ShowNextButton = false,
                            Type = StepType.ElementClick
                        },
                        new TutorialStep(string.Empty, "Tutorials_CongratulationsTitle", fstLastStepLabel)
                    }
                },
                new TutorialScenario()
                {
                    Type = TutorialScenarioType.Dashboard,
                    NameKey = "Tutorials_SndScenarioName",
                    DescriptionKey = "Tutorials_SndScenarioDescription",
                    Steps = new List<TutorialStep>()
                    {
                        new TutorialStep(string.Empty, "Tutorials_SndScenarioName", "Tutorials_SndScenarioDescription")
                        {
                            // Unlike the home scenario, this info step passes the scenario's own
                            // DescriptionKey as its text, and the dashboard steps use the literal
                            // "Dashboard" as their title. None of the dashboard steps sets
                            // ShowNextButton or a Type, so they all keep TutorialStep's defaults.
                            IsInfoStep = true
                        },
                        new TutorialStep(TutorialElementIDs.Dashboard_ApplicationTypes, "Dashboard", "Tutorials_ApplicationTypes"),
                        new TutorialStep(TutorialElementIDs.Dashboard_Artifacts, "Dashboard", "Tutorials_Artifacts"),
                        new TutorialStep(TutorialElementIDs.Dashboard_DataSource, "Dashboard", "Tutorials_DataSource"),
                        new TutorialStep(TutorialElementIDs.Dashboard_Actions, "Dashboard", "Tutorials_Actions"),
                        new TutorialStep(TutorialElementIDs.Dashboard_AutomaticSearch, "Dashboard", "Tutorials_AutomaticSearch"),
                        new TutorialStep(TutorialElementIDs.Dashboard_AddDataSourceButton, "Adding data source", "Tutorials_AddDataSourceButton"),
                        new TutorialStep(string.Empty, "Tutorials_CongratulationsTitle", "Tutorials_CompletedSndTutorial")
                    }
                },
                new TutorialScenario()
                {
                    Type = TutorialScenarioType.AddDataSource,
                    NameKey = "Tutorials_AddDataSourceScenarioName",
                    DescriptionKey = "Tutorials_AddDataSourceScenarioDescription",
                    Steps = new List<TutorialStep>()
                    {
                        new TutorialStep(string.Empty, string.Empty, string.Empty)
                        {
                            // This scenario starts with a step that has no element, title or text,
                            // is typed StartAdsWizard and hides the Next button, so its info step
                            // comes second rather than first. Every other step here that hides the
                            // Next button also sets a type. Three button steps use ElementClick,
                            // and the six steps on the wizard's Next button use
                            // NavigationNextClick.
                            ShowNextButton = false,
                            Type = StepType.StartAdsWizard
                        },
                        new TutorialStep(string.Empty, "Tutorials_AddDataSourceScenarioName", "Tutorials_AddDataSourceScenarioDescription")
                        {
                            IsInfoStep = true
                        },
                        new TutorialStep(TutorialElementIDs.AddDataSource_AddExistingButton, "Adding data source", "Tutorials_ClickAddExistingToContinue")
                        {
                            ShowNextButton = false,
                            Type = StepType.ElementClick
                        },
                        new TutorialStep(TutorialElementIDs.AddDataSource_AddExisting_TypesButtons, "Adding data source", "Tutorials_AddExistingButtons"),
                        new TutorialStep(TutorialElementIDs.AddDataSource_AddExisting_ImageButton, "Adding data source", "Tutorials_ClickImageToContinue")
                        {
                            ShowNextButton = false,
                            Type = StepType.ElementClick
                        },
                        new TutorialStep(TutorialElementIDs.AddDataSource_SelectImageParts_TreeBlock, "Adding data source", "Tutorials_SelectImageParts"),
                        new TutorialStep(TutorialElementIDs.ADSWizardDialog_NextButton, "Adding data source", "Tutorials_ClickNextToContinue")
                        {
                            ShowNextButton = false,
                            Type = StepType.NavigationNextClick
                        },
                        new TutorialStep(TutorialElementIDs.AddDataSource_CarvingAndAnalysisTypes_Table, "Adding data source", "Tutorials_CarvingAndAnalysisTypes"),
                        new TutorialStep(TutorialElementIDs.ADSWizardDialog_NextButton, "Adding data source", "Tutorials_ClickNextToContinue")
                        {
                            ShowNextButton = false,
                            Type = StepType.NavigationNextClick
                        },
                        new TutorialStep(TutorialElementIDs.AddDataSource_SelectAdvancedAnalysisOptions_ProfileCombobox, "Adding data source", "Tutorials_ComboboxProfiles"),
                        new TutorialStep(TutorialElementIDs.AddDataSource_SelectAdvancedAnalysisOptions_ArtifactTypes, "Adding data source", "Tutorials_ArtifactsList"),
                        new TutorialStep(TutorialElementIDs.ADSWizardDialog_NextButton, "Adding data source", "Tutorials_ClickNextToContinue")
                        {
                            ShowNextButton = false,
                            Type = StepType.NavigationNextClick
                        },
                        new TutorialStep(TutorialElementIDs.AddDataSource_SelectAdvancedAnalysisOptions_Hashes, "Adding data source", "Tutorials_HashOptions"),
                        new TutorialStep(TutorialElementIDs.ADSWizardDialog_NextButton, "Adding data source", "Tutorials_ClickNextToContinue")
                        {
                            ShowNextButton = false,
                            Type = StepType.NavigationNextClick
                        },
                        new TutorialStep(TutorialElementIDs.AddDataSource_SelectAdvancedAnalysisOptions_Media, "Adding data source", "Tutorials_MediaOptions"),
                        new TutorialStep(TutorialElementIDs.ADSWizardDialog_NextButton, "Adding data source", "Tutorials_ClickNextToContinue")
                        {
                            ShowNextButton = false,
                            Type = StepType.NavigationNextClick
                        },
                        new TutorialStep(TutorialElementIDs.AddDataSource_SelectAdvancedAnalysisOptions_Encryption, "Adding data source", "Tutorials_EncryptionOptions"),
                        new TutorialStep(TutorialElementIDs.ADSWizardDialog_NextButton, "Adding data source", "Tutorials_ClickNextToContinue")
                        {
                            ShowNextButton = false,
                            Type = StepType.NavigationNextClick
                        },
                        new TutorialStep(TutorialElementIDs.AddDataSource_ReviewPage, "Adding data source", "Tutorials_ReviewPage"),
                        new TutorialStep(TutorialElementIDs.ADSWizardDialog_FinishButton, "Adding data source", "Tutorials_ClickCompleteToContinue")
                        {
                            ShowNextButton = false,
                            Type = StepType.ElementClick
                        },
                        new TutorialStep(string.Empty, "Tutorials_CongratulationsTitle", "Tutorials_CompletedADSTutorial")
                    }
                }
            };

            // Name and Description are not resolved before returning. TutorialScenario looks them
            // up again through GetLocalizedFromKey on every read, unlike the three texts formatted
            // once at the top of this method.
            return scenarios;
        }

        /// <summary>
        /// Thin wrapper over LocalizationHelper.GetLocalizedStringResource, used by
        /// TutorialScenario for Name and Description. What it returns for a null or unknown key is
        /// decided by that helper.
        /// </summary>
        public static string GetLocalizedFromKey(string key)
        {
            return LocalizationHelper.GetLocalizedStringResource(key);
        }
    }
}
