/*
 * Thin pass-through to the Fennetor.Ui.Localization.Helpers.FileDialogHelper methods of the same
 * names. Each method forwards its filter, save flag, default path, title and owner window
 * unchanged, and returns the chosen path, folder or paths exactly as the library returns them.
 */
using System.Windows;
using Fennetor.Localization.Helpers;
using Microsoft.Win32;

namespace EvidenceCenter.Launcher.Helpers
{
    public static class FileDialogHelper
    {
        [System.STAThread]
        public static string ShowFileDialog(string filter, bool save, string defaultPath, string title, Window owner)
        {
            return Fennetor.Ui.Localization.Helpers.FileDialogHelper.ShowFileDialog(filter, save, defaultPath, title, owner);
        }

        public static string ShowFolderDialog(string defaultFile, string title, Window owner)
        {
            return Fennetor.Ui.Localization.Helpers.FileDialogHelper.ShowFolderDialog(defaultFile, title, owner);
        }

        public static string[] ShowFileDialogMultiple(string filter, bool save, string defaultPath, string title, Window owner)
        {
            return Fennetor.Ui.Localization.Helpers.FileDialogHelper.ShowFileDialogMultiple(filter, save, defaultPath, title, owner);
        }
    }
}
