/*
 * Runs in-app tutorials and persists their settings. The static constructor builds the shared
 * panel navigator, window manager and visual element manager, then loads the stored options. Views
 * use the attached properties to register elements with the visual element manager and to pass
 * along placement and window-transition settings. StartTutorial merges stored scenarios with newly
 * defined ones, saves them, builds a single TutorialRunner and announces it with
 * TutorialStartedEvent. If a runner already exists, StartTutorial sends a cancel event instead,
 * and CloseRunner later releases the runner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Base.Ui.WPF.Events;
using Base.Ui.WPF.Model;
using Base.Ui.WPF.Model.Tutorial;
using Base.Ui.WPF.ViewModel.Enums;
using Base.ViewDataProvider.Options;
using Base.ViewDataProvider.Results.Enums;
using Fennetor.Core.Helpers;
using EvidenceCenter.Base.UI.Options;

namespace Base.Ui.WPF.Helpers
{
    public static class TutorialHelper
    {
        private static readonly ITutorialPanelNavigator _tutorialPanelNavigator;
        private static readonly IWindowManager _windowManager;
        private static readonly IVisualElementManager _visualElementManager;
        private static readonly TutorialOptions TutorialOptions;
        /// <summary>
        /// The only mutable state. Null means no tutorial is running, and StartTutorial creates a
        /// runner only while it is null.
        /// </summary>
        private static TutorialRunner runner;

        /// <summary>
        /// When the value changes, the element is registered with the visual element manager. If
        /// the element is not loaded yet, registration waits for its Loaded event.
        /// </summary>
        public static readonly DependencyProperty ElementIDProperty =
            DependencyProperty.RegisterAttached("ElementID", typeof(string), typeof(TutorialHelper),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.None,
                    (s, e) =>
                    {
                        if (s is FrameworkElement uiElement)
                        {
                            if (uiElement.IsLoaded)
                                _visualElementManager.AddElement(uiElement);
                            else
                                uiElement.Loaded += (sender, args) =>
                                {
                                    _visualElementManager.AddElement((FrameworkElement) sender);
                                };
                        }
                        else
                        {
                            // Setting ElementID on a dependency object that is not a
                            // FrameworkElement fails at assignment time.
                            throw new InvalidOperationException(
                                "ElementID is only valid for objects of type FrameworkElement");
                        }
                    }));

        /// <summary>
        /// A change is forwarded through ElementPropertyChanged. Its callback rereads the current
        /// value from the element rather than using the event arguments. The default is TopLeft.
        /// </summary>
        public static readonly DependencyProperty PlacementProperty =
            DependencyProperty.RegisterAttached("Placement", typeof(TutorialPopupPlacement), typeof(TutorialHelper),
                new PropertyMetadata(TutorialPopupPlacement.TopLeft, (s, e) =>
                {
                    if (s is UIElement uiElement)
                    {
                        _visualElementManager.ElementPropertyChanged(uiElement, (el, ve) => { ve.Placement = GetPlacement(el); });
                    }
                }));

        /// <summary>
        /// Handled like Placement: the callback copies the element's current value into the managed
        /// entry. The default is Automatic.
        /// </summary>
        public static readonly DependencyProperty WindowTransitionBehaviorProperty =
            DependencyProperty.RegisterAttached("WindowTransitionBehavior", typeof(WindowTransitionBehavior), typeof(TutorialHelper),
                new PropertyMetadata(WindowTransitionBehavior.Automatic, (s, e) =>
                {
                    if (s is UIElement uiElement)
                    {
                        _visualElementManager.ElementPropertyChanged(uiElement, (el, ve) => { ve.WindowTransitionBehavior = GetWindowTransitionBehavior(el); });
                    }
                }));

        /// <summary>
        /// Resolved from the dependency-injection helper on every access, not cached. UpdateOptions
        /// skips saving when this is null.
        /// </summary>
        private static IOptionsSaver OptionsSaver => DependencyInjectionHelper.GetTypeInstance<IOptionsSaver>();

        /// <summary>
        /// The order matters because each manager takes the previous one in its constructor.
        /// Options are loaded last.
        /// </summary>
        static TutorialHelper()
        {
            _tutorialPanelNavigator = new TutorialPanelNavigator();
            _windowManager = new WindowManager(_tutorialPanelNavigator);
            _visualElementManager = new VisualElementManager(_windowManager);
            TutorialOptions = InitOptions();
        }

        /// <summary>
        /// Reads through TutorialOptions on each access, so the list that LoadScenarios assigns is
        /// seen right away.
        /// </summary>
        private static List<TutorialScenario> Scenarios => TutorialOptions.Scenarios;

        public static bool IsTutorialMode
        {
            // True only when a runner exists and it has a current step.
            get => runner?.ActualStep != null;
        }

        public static bool IsTutorialAvailable
        {
            get => CommandLineHelper.HasParameter("-tutorial");
        }

        public static bool IsFinishStep
        {
            get => runner?.IsFinishStep ?? false;
        }

        public static bool IsInfoStep
        {
            get => runner?.IsInfoStep ?? false;
        }

        public static StepType ActualStepType
        {
            // Falls back to ElementClick when there is no runner or no current step.
            get => runner?.ActualStep?.Type ?? StepType.ElementClick;
        }

        public static bool HasNextTutorial
        {
            get => runner?.HasNextScenario ?? false;
        }

        public static TutorialScenarioType ActualScenarioType
        {
            get => runner?.ActualScenarioType ?? TutorialScenarioType.Home;
        }

        public static AskForTutorialResult TutorialChoice
        {
            get => TutorialOptions.AskForTutorialResult;
        }

        /// <summary>
        /// Reading this refreshes the scenarios first, and that can write the options store.
        /// </summary>
        public static IReadOnlyList<ITutorialScenario> LoadedScenarios
        {
            get
            {
                LoadScenarios();
                return Scenarios;
            }
        }

        public static void Init(params ITutorialActionStorage[] stepActionStorages)
        {
            TutorialActionHelper.AddStorage(stepActionStorages);
        }

        /// <summary>
        /// Acts as a toggle. With a runner present it only sends TutorialCanceledEvent and leaves
        /// the runner field set, because CloseRunner is what clears it.
        /// </summary>
        public static void StartTutorial(TutorialScenarioType? type = null)
        {
            if (runner == null)
            {
                LoadScenarios();

                if (type != null)
                    StartFromSelectedScenario(type.Value);
                else
                    StartFromFirstScenario();
            }
            else
            {
                CancelTutorial();
            }
        }

        public static void StartNextTutorial()
        {
            runner?.StartNextScenario();
        }

        public static void NextStep(bool forceNext)
        {
            // The runner gets false as its first argument, and the caller's flag is passed as the
            // second.
            runner?.NextStep(false, forceNext);
        }

        /// <summary>
        /// Runs all scenarios in stored order. On a null or empty list nothing is created and no
        /// event is sent.
        /// </summary>
        private static void StartFromFirstScenario()
        {
            if (Scenarios != null && Scenarios.Count > 0)
            {
                runner = new TutorialRunner(Scenarios, _visualElementManager, _windowManager, _tutorialPanelNavigator,
                    MainApplication.GetShellWindow());

                MessengerHelper.Send(new TutorialStartedEvent(runner));
            }
        }

        private static void StartFromSelectedScenario(TutorialScenarioType type)
        {
            if (Scenarios?.Count > 0)
            {
                // Uses the first scenario whose Type matches. If none matches, no runner is
                // created and no event is sent.
                var runScenario = Scenarios.FirstOrDefault(sc => sc.Type == type);

                if (runScenario != null)
                {
                    runner = new TutorialRunner(new List<TutorialScenario> {runScenario}, _visualElementManager,
                        _windowManager, _tutorialPanelNavigator, MainApplication.GetShellWindow());

                    MessengerHelper.Send(new TutorialStartedEvent(runner));
                }
            }
        }

        public static void CloseRunner()
        {
            // The runner is closed before the field is cleared, so a later StartTutorial can build
            // a new one.
            if (runner != null)
            {
                runner.Close();
                runner = null;
            }
        }

        /// <summary>
        /// Only broadcasts the cancellation. Listeners decide what to do with it.
        /// </summary>
        public static void CancelTutorial()
        {
            MessengerHelper.Send(new TutorialCanceledEvent());
        }

        public static void UpdateOptions()
        {
            // The key must match the one used in InitOptions, or the saved options would not be
            // read back on the next start.
            OptionsSaver?.StoreContainerOptions(TutorialOptions, "TutorialOptions", false);
        }

        public static void UpdateTutorialChoice(AskForTutorialResult res)
        {
            TutorialOptions.AskForTutorialResult = res;
            UpdateOptions();
        }

        /// <summary>
        /// Looks only at the persisted options. UpdateScreenSeen adds keys and saves right away.
        /// </summary>
        public static bool IsScreenSeen(string screenKey)
        {
            return TutorialOptions.SeenScreens.Contains(screenKey);
        }

        public static void UpdateScreenSeen(string screenKey)
        {
            TutorialOptions.SeenScreens.Add(screenKey);
            UpdateOptions();
        }

        /// <summary>
        /// Stored scenarios come first. A defined scenario is appended only if no stored scenario
        /// has its Type. For example, stored Home, A and B with defined Home, A, B and C gives
        /// Home, A, B, C. If the defined count is not larger than the stored count, the method
        /// returns without changing or saving anything, even when the types differ.
        /// </summary>
        private static void LoadScenarios()
        {
            var loadedScenarios = TutorialScenariosHelper.InitScenarios();

            // With no stored scenarios, the freshly defined list is used as it is.
            if (Scenarios != null && Scenarios.Count != 0)
            {
                if (loadedScenarios.Count <= Scenarios.Count)
                    return;

                //filter all loaded that are not in options scenarios (not seen before)
                var newScenarios = loadedScenarios.Where(scenario =>
                    Scenarios.All(sc => sc.Type != scenario.Type)).ToList();

                //then concatenate options and new scenarios
                loadedScenarios = new List<TutorialScenario>(Scenarios.Concat(newScenarios));
            }

            TutorialOptions.Scenarios = loadedScenarios;
            UpdateOptions();
        }

        /// <summary>
        /// Any exception while loading, or a null result, falls back to a new TutorialOptions.
        /// Because this runs in the static constructor, a load failure does not stop the helper
        /// from being built.
        /// </summary>
        private static TutorialOptions InitOptions()
        {
            TutorialOptions opt;

            try
            {
                opt = OptionsSaver.LoadOptions<TutorialOptions>("TutorialOptions", false);
            }
            catch
            {
                opt = null;
            }

            return opt ?? new TutorialOptions();
        }

        /// <summary>
        /// Standard attached-property accessors, so XAML can set these values as
        /// TutorialHelper.ElementID and so on.
        /// </summary>
        public static string GetElementID(UIElement obj)
        {
            return (string) obj.GetValue(ElementIDProperty);
        }

        public static void SetElementID(UIElement obj, string value)
        {
            obj.SetValue(ElementIDProperty, value);
        }

        public static TutorialPopupPlacement GetPlacement(UIElement obj)
        {
            return (TutorialPopupPlacement) obj.GetValue(PlacementProperty);
        }

        public static void SetPlacement(UIElement obj, TutorialPopupPlacement value)
        {
            obj.SetValue(PlacementProperty, value);
        }

        public static WindowTransitionBehavior GetWindowTransitionBehavior(UIElement obj)
        {
            return (WindowTransitionBehavior) obj.GetValue(WindowTransitionBehaviorProperty);
        }

        public static void SetWindowTransitionBehavior(UIElement obj, WindowTransitionBehavior value)
        {
            obj.SetValue(WindowTransitionBehaviorProperty, value);
        }

        /// <summary>
        /// Gives other code the same manager instances the runner uses.
        /// </summary>
        public static IVisualElementManager VisualElementManager => _visualElementManager;
        public static ITutorialPanelNavigator TutorialPanelNavigator => _tutorialPanelNavigator;
        public static IWindowManager WindowManager => _windowManager;
    }
}
