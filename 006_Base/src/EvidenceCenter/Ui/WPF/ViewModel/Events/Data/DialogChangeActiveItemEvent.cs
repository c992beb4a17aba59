/*
 * Message object carrying a view model reference fixed at construction; a null argument is stored
 * as given.
 */
using Stylet;

namespace EvidenceCenter.Ui.WPF.ViewModel.Events.Data
{
    public class DialogChangeActiveItemEvent
    {
        public DialogChangeActiveItemEvent(IViewModelBase newActiveItem)
        {
            NewActiveItem = newActiveItem;
        }

        public IViewModelBase NewActiveItem { get; }
    }
}
