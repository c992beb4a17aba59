/*
 * Exposes the reset, OK, apply and cancel dialog commands as static ICommand properties; each
 * getter re-reads the matching command from ButtonCommandsHelper.Dialog<DialogHostViewModel> on
 * every access and stores nothing itself.
 */
using System.Windows.Input;
using Base.Ui.WPF.ViewModel.Dialogs;

namespace Base.Ui.WPF.Extensions
{
    public class CommonCommands
    {
        public static ICommand ResetToDefaultCommand => ButtonCommandsHelper.Dialog<DialogHostViewModel>.ResetToDefaultCommand;
        public static ICommand OkButtonClickCommand => ButtonCommandsHelper.Dialog<DialogHostViewModel>.OkButtonClickCommand;
        public static ICommand ApplyButtonClickCommand => ButtonCommandsHelper.Dialog<DialogHostViewModel>.ApplyButtonClickCommand;
        public static ICommand CancelButtonClickCommand => ButtonCommandsHelper.Dialog<DialogHostViewModel>.CancelButtonClickCommand;
    }
}
