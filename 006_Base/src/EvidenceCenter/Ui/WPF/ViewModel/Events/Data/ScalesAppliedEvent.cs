/*
 * Message object with a single flag that is false unless the constructor is given true, and cannot
 * be changed afterwards.
 */
namespace EvidenceCenter.Ui.WPF.ViewModel.Events.Data
{
    public class ScalesAppliedEvent
    {
        public ScalesAppliedEvent(bool isAppliedThroughHotKeys = false)
        {
            IsAppliedThroughHotKeys = isAppliedThroughHotKeys;
        }

        public bool IsAppliedThroughHotKeys { get; }
    }
}
