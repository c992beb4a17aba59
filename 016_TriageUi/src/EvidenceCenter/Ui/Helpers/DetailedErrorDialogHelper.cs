using System;
using System.IO;
using System.Text;
using System.Windows;
using EvidenceCenter.Base;
using EvidenceCenter.Ui.Interface;
using Fennetor.Ui.Localization.Helpers;

namespace EvidenceCenter.Ui.Helpers
{
    /// <summary>
    /// Saves what the error dialog shows to a text file the user picks, headed by the product and
    /// its licence expiry, for sending to support.
    /// </summary>
    public static class DetailedErrorDialogHelper
    {
        public static void SaveLogFile(IBrandManager brandManager, IFeaturesManager featuresManager, string exceptionText)
        {
            string defaultName = $"{brandManager.ProductShortName}_error_{DateTime.Now:yyyy-MM-dd_HH-mm-ss}.txt";
            string path = FileDialogHelper.ShowFileDialog("Text files (*.txt)|*.txt", true, defaultName,
                brandManager.ProductFullNameWithBuild, Application.Current?.MainWindow);
            // Cancelling the dialog saves nothing.
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            var text = new StringBuilder();
            text.AppendLine(brandManager.ProductFullNameWithBuild);
            text.AppendLine("License expiration: " + featuresManager.GetFeatureDateTimeValue("LicenseExpiration").ToString("yyyy-MM-dd"));
            text.AppendLine("Saved: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            text.AppendLine();
            text.AppendLine(exceptionText);
            File.WriteAllText(path, text.ToString(), Encoding.UTF8);
        }
    }
}
