/*
 * Keeps two process-wide lookup tables: one maps tutorial element ids to step actions, the other
 * maps scenario types to entered/left callbacks. AddStorage fills both tables from storage
 * objects, and the two getters read them. A later storage overwrites earlier entries with the same
 * key, and a lookup for an unknown key returns null.
 */
using System.Collections.Generic;

namespace Base.Ui.WPF.Model.Tutorial
{
    /// <summary>
    /// Class which provides a database of actions for tutorial elements,
    /// sorted by tutorial element id.
    /// </summary>
    public static class TutorialActionHelper
    {
        private static readonly Dictionary<string, ITutorialStepAction> _stepActions;
        private static readonly Dictionary<TutorialScenarioType, TutorialScenarioActions> _scenarioActions;
        
        static TutorialActionHelper ()
        {
            _stepActions = new Dictionary<string, ITutorialStepAction> ();
            _scenarioActions = new Dictionary<TutorialScenarioType, TutorialScenarioActions> ();
        }

        /// <summary>
        /// A storage that is neither a step nor a scenario storage is skipped. Each storage's
        /// action property is read once per call, which runs its GetActions.
        /// </summary>
        public static void AddStorage (params ITutorialActionStorage[] storages)
        {
            storages.ForEach ((storage) =>
            {
                if (storage is TutorialStepActionStorage stepActionStorage)
                {
                    foreach (var keyValue in stepActionStorage.StepActions)
                    {
                        _stepActions[keyValue.Key] = keyValue.Value;
                    }
                    return;
                }

                if (storage is TutorialScenarioActionStorage scenarioActionStorage)
                {
                    foreach (var keyValue in scenarioActionStorage.ScenarioActions)
                    {
                        _scenarioActions[keyValue.Key] = keyValue.Value;
                    }
                    return;
                }
            });
        }

        /// <summary>
        /// A null elementId makes TryGetValue throw ArgumentNullException, because Dictionary
        /// rejects null keys.
        /// </summary>
        public static ITutorialStepAction GetStepAction (string elementId)
        {
            if (!_stepActions.TryGetValue (elementId, out ITutorialStepAction itemAction))
                return null;

            return itemAction;
        }

        public static TutorialScenarioActions GetScenarioActions (TutorialScenarioType type)
        {
            if (!_scenarioActions.TryGetValue (type, out var actions))
                return null;

            return actions;
        }
    }
}
