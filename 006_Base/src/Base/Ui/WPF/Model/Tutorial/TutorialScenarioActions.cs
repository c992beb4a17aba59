/*
 * Immutable pair of optional callbacks for entering and leaving a scenario. Either callback is
 * null when omitted from the constructor, so callers must check it before invoking.
 */
using System;

namespace Base.Ui.WPF.Model.Tutorial
{
    public class TutorialScenarioActions
    {
        private readonly Action _onEnteredAction;
        private readonly Action _onLeavedAction;

        public Action OnEnteredAction => _onEnteredAction;
        public Action OnLeavedAction => _onLeavedAction;

        public TutorialScenarioActions (Action onEnteredAction = null, Action onLeavedAction = null)
        {
            _onLeavedAction = onLeavedAction;
            _onEnteredAction = onEnteredAction;
        }
    }
}
