using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;

namespace EvidenceCenter.Launcher.Helpers
{
    /// <summary>
    /// Starts the main program for the launcher.
    /// </summary>
    public static partial class ProcessStartHelper
    {
        private const int ErrorCancelled = 1223;
        private const string ExplorerProcess = "explorer.exe";

        public static bool IsAdministrator()
        {
            using (var identity = WindowsIdentity.GetCurrent())
            {
                return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }

        /// <summary>
        /// Starts the program from its own folder, through the elevation prompt when asked to.
        /// Null when the user declines the prompt.
        /// </summary>
        public static Process StartMainApp(string appPath, string arguments, bool runAsAdministrator)
        {
            var startInfo = new ProcessStartInfo(appPath, arguments)
            {
                UseShellExecute = true,
                WorkingDirectory = Path.GetDirectoryName(appPath) ?? string.Empty
            };

            if (runAsAdministrator)
            {
                startInfo.Verb = "runas";
            }

            try
            {
                return Process.Start(startInfo);
            }
            catch (Win32Exception e) when (e.NativeErrorCode == ErrorCancelled)
            {
                return null;
            }
        }

        /// <summary>
        /// Opens Explorer on the file's folder with the file selected; nothing happens for a path
        /// that does not exist.
        /// </summary>
        public static void SelectFileInExplorer(string filePath)
        {
            if (!File.Exists(filePath) && !Directory.Exists(filePath))
            {
                return;
            }

            Process.Start(new ProcessStartInfo(ExplorerProcess, "/select, " + filePath));
        }
    }
}
