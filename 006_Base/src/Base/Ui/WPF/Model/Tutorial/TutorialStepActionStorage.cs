/*
 * Base for storages that map element id strings to step actions. Each read of StepActions calls
 * GetActions again.
 */
using System.Collections.Generic;

namespace Base.Ui.WPF.Model.Tutorial
{
    public abstract class TutorialStepActionStorage : ITutorialActionStorage
    {
        public IReadOnlyDictionary<string, ITutorialStepAction> StepActions => GetActions ();

        protected abstract IReadOnlyDictionary<string, ITutorialStepAction> GetActions ();
    }
}
