/*
 * Contract for a view model that handles item selection itself: it applies a converted selection,
 * clears earlier selection except one model, and exposes an item-click command.
 */
using Base.ViewDataProvider.Interfaces.ViewManagement.Selection;
using System.Windows.Input;

namespace Base.Ui.WPF.Extensions
{
    public interface IManualSelectionOverride<T> where T:ISelectable
    {
        bool SingleSelection { get; set; }
        void OnSelection(ResultOfSelectionConversion obj);
        void ClearOldSelection(T modelToExclude);
        ICommand OnItemClickCommand { get; }
    }
}
