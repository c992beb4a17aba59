/*
 * Base for storages that supply scenario-type callbacks. Each read of ScenarioActions calls the
 * subclass's GetActions again.
 */
using System.Collections.Generic;

namespace Base.Ui.WPF.Model.Tutorial
{
    public abstract class TutorialScenarioActionStorage : ITutorialActionStorage
    {
        public IReadOnlyDictionary<TutorialScenarioType, TutorialScenarioActions> ScenarioActions => GetActions ();

        protected abstract IReadOnlyDictionary<TutorialScenarioType, TutorialScenarioActions> GetActions ();
    }
}
