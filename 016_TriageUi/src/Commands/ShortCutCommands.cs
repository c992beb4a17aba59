/*
 * Exposes a help command that is built on first access, then reused, and opens the shared help
 * display.
 */
using Microsoft.Xaml.Behaviors.Core;
using System.Windows.Input;

namespace Triage.Ui.Commands;

public class ShortCutCommands
{
    private ICommand _showHelpCommand;
    public ICommand ShowHelpCommand => _showHelpCommand ??= new ActionCommand(ShowHelp);

    private void ShowHelp()
    {
        Fennetor.UiElements.HelpHelper.ShowHelp();
    }
}
