/*
 * Declares a partial view class whose parameterless constructor performs no work.
 */
using System.Windows;
using System.Windows.Controls;

namespace Base.Ui.WPF.View.Dialogs
{
    public partial class DialogHostView
    {
        public DialogHostView()
        {
        }

    }
}
