/*
 * Wraps modal file and folder dialogs owned by a window and returns the chosen paths. The file
 * dialogs return null when closed without confirmation, while the folder dialog returns an empty
 * string.
 */
using System.Windows;
using Microsoft.Win32;
using Ookii.Dialogs.Wpf;

namespace Fennetor.Ui.Localization.Helpers
{
	public static class FileDialogHelper
	{
		public static string ShowFileDialog(string filter, bool save, string defaultPath, string title, Window owner)
		{
			FileDialog dialog;
			if (save)
			{
				dialog = new SaveFileDialog
				{
					Title = title,
					Filter = filter
				};
			}
			else
			{
				dialog = new OpenFileDialog
				{
					Filter = filter
				};

				// The start directory applies only to open dialogs, and only when it names an
				// existing folder.
				if (!string.IsNullOrEmpty(defaultPath) && System.IO.Directory.Exists(defaultPath))
					dialog.InitialDirectory = defaultPath;
			}

			// ShowDialog returns a nullable bool, so both false and null count as cancelled.
			if (dialog.ShowDialog(owner) != true)
				return null;

			return dialog.FileName;
		}

		public static string ShowFolderDialog(string defaultFile, string title, Window owner)
		{
			VistaFolderBrowserDialog dialog = new VistaFolderBrowserDialog
			{
				SelectedPath = defaultFile,
				UseDescriptionForTitle = true,
				Description = title
			};

			if (dialog.ShowDialog(owner) != true)
				return string.Empty;

			return dialog.SelectedPath;
		}

		public static string[] ShowFileDialogMultiple(string filter, bool save, string defaultPath, string title, Window owner)
		{
			FileDialog dialog;
			if (save)
			{
				dialog = new SaveFileDialog
				{
					Title = title,
					Filter = filter
				};
			}
			else
			{
				dialog = new OpenFileDialog
				{
					Filter = filter,
					Multiselect = true
				};

				if (!string.IsNullOrEmpty(defaultPath) && System.IO.Directory.Exists(defaultPath))
					dialog.InitialDirectory = defaultPath;
			}

			if (dialog.ShowDialog(owner) != true)
				return null;

			// Only the open dialog allows several files; a save dialog yields one name here.
			return dialog.FileNames;
		}
	}
}
