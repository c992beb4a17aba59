/*
 * Copies text to the clipboard and silently drops the ExternalException thrown when the clipboard
 * cannot be written.
 */
using System.Runtime.InteropServices;
using System.Windows;

namespace EvidenceCenter.Launcher.Helpers
{
	internal static class ClipboardHelper
	{
		public static void SetTextSafe(string text)
		{
			try
			{
				Clipboard.SetText(text);
			}
			catch (ExternalException)
			{
			}
		}
	}
}
