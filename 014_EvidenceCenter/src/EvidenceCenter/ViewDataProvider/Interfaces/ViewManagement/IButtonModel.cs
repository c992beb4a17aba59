/*
 * Button description with an integer id, a display name, a click ICommand, and a settable Enabled
 * flag.
 */
using System.Windows.Input;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    public interface IButtonModel
    {
        int Id { get; }

        string DisplayName { get; }

        ICommand OnClickCommand { get; }

        bool Enabled { get; set; }
    }
}
