using System.IO;
using System.Linq;
using EvidenceCenter.LicenseActivator;
using EvidenceCenter.Launcher.Licensing;
using EvidenceCenter.Launcher.Protection;

namespace EvidenceCenter.Launcher.Helpers
{
    /// <summary>
    /// Shared by the wizard's activation pages: holds the licence activator and the request file
    /// written for the activation server, and turns the activator's codes into wizard errors.
    /// </summary>
    public class SpActivationManager
    {
        /// <summary>
        /// The file name the activator gives the server's reply.
        /// </summary>
        private const string FromServerFileName = "info.fromserver";

        internal SpLicenseActivator SpLicenseActivator { get; set; }

        /// <summary>
        /// The request file written by the last successful GenerateToServerFile; empty before.
        /// </summary>
        public string GeneratedToServerFilePath { get; private set; } = string.Empty;

        /// <summary>
        /// OK is success; request and reply failures of the activation server are reported as the
        /// server being unreachable or the query failing, which offline activation can get round;
        /// every other code is an activation error with its own message.
        /// </summary>
        internal ActivationErrorType ProcessErrorCode(GrdSpE errorCode, out string errorDescription)
        {
            if (errorCode == GrdSpE.OK)
            {
                errorDescription = string.Empty;
                return ActivationErrorType.Success;
            }

            Errors.Msgs.TryGetValue(errorCode, out errorDescription);

            switch (errorCode)
            {
                case GrdSpE.ActivationException:
                    return ActivationErrorType.ActivationServerIsNotReachable;
                case GrdSpE.ActivationRequestFailed:
                case GrdSpE.ActivationResponseFailed:
                case GrdSpE.ActivationStatusNotFound:
                    return ActivationErrorType.ActivationQueryFailure;
                default:
                    return ActivationErrorType.ErrorOccurred;
            }
        }

        public ActivationErrorType GenerateToServerFile(string targetFolder, out string errorDescription)
        {
            var result = ProcessErrorCode(SpLicenseActivator.GenerateSendToServerFile(targetFolder, out var toServerFile), out errorDescription);
            if (result == ActivationErrorType.Success)
            {
                GeneratedToServerFilePath = toServerFile;
            }

            return result;
        }

        public ActivationErrorType ActivateByFromServerFile(string fromServerFile, out string errorDescription)
        {
            return ProcessErrorCode(SpLicenseActivator.ActivateByFromServerFile(fromServerFile), out errorDescription);
        }

        /// <summary>
        /// Looks for the server's reply in the root of every drive and activates with the first
        /// one that succeeds.
        /// </summary>
        public bool CheckDrivesForFromServerFile()
        {
            return DiskHelper.EnumerateLogicalDisks()
                .Select(disk => Path.Combine(disk.DiskName, FromServerFileName))
                .Where(File.Exists)
                .Any(file => ActivateByFromServerFile(file, out _) == ActivationErrorType.Success);
        }
    }
}
