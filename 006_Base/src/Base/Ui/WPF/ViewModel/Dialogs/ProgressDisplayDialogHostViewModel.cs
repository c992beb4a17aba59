/*
 * Exposes a DialogHostViewModel as IProgressDisplayDialogHostViewModel, passing the options saver
 * and null as the second base argument.
 */
using Base.ViewDataProvider.Options;

using EvidenceCenter.ViewDataProvider.Interfaces;

namespace Base.Ui.WPF.ViewModel.Dialogs;

internal class ProgressDisplayDialogHostViewModel : DialogHostViewModel, IProgressDisplayDialogHostViewModel
{
    public ProgressDisplayDialogHostViewModel(IOptionsSaver optionsSaver) : base(optionsSaver, null)
    {
    }
}
