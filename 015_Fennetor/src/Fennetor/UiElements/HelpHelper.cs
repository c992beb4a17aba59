/*
 * Opens the offline help file by joining a Help folder with the brand's help file name, resolving
 * that to an absolute path, and handing it to the file opener.
 */
using EvidenceCenter.Ui.WPF;
using EvidenceCenter.Ui.Interface;
using Fennetor.Base;
using Fennetor.Core;
using Fennetor.IO;

namespace Fennetor.UiElements
{
	public sealed class HelpHelper
	{
		private static string HelpFilePath
		{
			get
			{
				return Path.Combine("Help", EvidenceCenterGui.Instance.BrandManager?.HelpFileName);
			}
		}

		private static string GetOfflineHelpPath()
		{
			return ApplicationPaths.GetAbsolutePath(HelpHelper.HelpFilePath);
		}

		/// <summary>
		/// Resolves the path anew on each call, so it follows the current brand manager.
		/// </summary>
		public static void ShowHelp()
		{
			ProcessStartHelper.OpenFile(HelpHelper.GetOfflineHelpPath());
		}
	}
}
