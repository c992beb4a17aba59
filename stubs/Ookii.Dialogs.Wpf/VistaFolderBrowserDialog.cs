// Stand-in for the Ookii.Dialogs.Wpf package (not served here): VistaFolderBrowserDialog, a modal
// folder picker owned by a WPF window. It shows the Windows folder browser, starting at
// SelectedPath, with Description as its text; on OK SelectedPath holds the chosen folder.
using System;
using System.Windows;
using System.Windows.Interop;
using Forms = System.Windows.Forms;

namespace Ookii.Dialogs.Wpf
{
    public sealed class VistaFolderBrowserDialog
    {
        public string SelectedPath { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        /// <summary>
        /// The Windows folder browser used here has no settable caption: Description is shown as
        /// the text above the folder tree whichever way this is set.
        /// </summary>
        public bool UseDescriptionForTitle { get; set; }

        /// <summary>Shows the dialog modal to owner (or the active window); true when a folder was chosen.</summary>
        public bool? ShowDialog(Window owner)
        {
            using (var dialog = new Forms.FolderBrowserDialog
                   {
                       Description = Description ?? string.Empty,
                       SelectedPath = SelectedPath ?? string.Empty,
                       ShowNewFolderButton = true,
                   })
            {
                Forms.DialogResult result = owner == null
                    ? dialog.ShowDialog()
                    : dialog.ShowDialog(new OwnerWindow(new WindowInteropHelper(owner).Handle));
                if (result != Forms.DialogResult.OK)
                    return false;
                SelectedPath = dialog.SelectedPath;
                return true;
            }
        }

        private sealed class OwnerWindow : Forms.IWin32Window
        {
            public OwnerWindow(IntPtr handle)
            {
                Handle = handle;
            }

            public IntPtr Handle { get; }
        }
    }
}
