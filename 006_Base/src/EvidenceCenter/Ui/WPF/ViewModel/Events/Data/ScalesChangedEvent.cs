/*
 * Empty message class with no data, so only its type tells receivers what happened.
 */
namespace EvidenceCenter.Ui.WPF.ViewModel.Events.Data {
    public class ScalesChangedEvent {
    }
}
