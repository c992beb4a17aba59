/*
 * Activates a licence through the native grdspactivate.dll, either online or by exchanging files.
 * ActivateAuto has the DLL build a request file from the template and registration key, then posts
 * it base64-encoded as JSON to the activation server. It decodes the reply's data to a temp file
 * and hands that to the DLL. GenerateSendToServerFile and ActivateByFromServerFile are those two
 * file steps callable on their own. Each path reports a GrdSpE code, the key type of Errors.Msgs.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using EvidenceCenter.LicenseActivator;
using EvidenceCenter.Launcher.FeaturesManager;
using EvidenceCenter.Launcher.Helpers;
using Newtonsoft.Json.Linq;
using RestSharp;

namespace EvidenceCenter.Launcher.Protection
{
    internal sealed class SpLicenseActivator
    {
        public string OfflineActivatorLocation => FileHelper.ApplicationExecutableFolder;

        public readonly string[] OfflineActivatorExecutableAndDependencies = { "Activator.exe", "Activator.exe.config", "*.dll" };

        private readonly string licenseTemplate;
        private readonly string serialNumber;

        /// <summary>
        /// Each read makes a new source that cancels one minute later, so the limit starts when the
        /// POST begins.
        /// </summary>
        private CancellationToken TimeoutToken => new CancellationTokenSource(TimeSpan.FromMinutes(1)).Token;

        private RestClient Client { get; }

        private const string ActivationBaseServerUrl = "https://license-activation.example";
        private const string ActivateLicenseApiName = "api/ActivateLicense";

        private const string trialLicTemplateFilename = "TSPTrialTemplate.grdvd";
        private const string licTemplateFilename = "EvidenceCenterSPTemplate.grdvd";

        private const string DllName = "grdspactivate.dll";

        /// <summary>
        /// Always uses the main template in the executable's folder and the registration key from
        /// the features manager. Both are fixed for the life of the object.
        /// </summary>
        public SpLicenseActivator()
        {
            var featureManager = ApplicationEnvironment.FeaturesManager;
            var templateFilename = licTemplateFilename;
            this.licenseTemplate = Path.Combine(FileHelper.ApplicationExecutableFolder, templateFilename);

            this.serialNumber = featureManager.RegistrationKey;

            Client = new RestClient(ActivationBaseServerUrl);
            Client.UseSerializer(() => new JsonNetSerializer());
        }

        public GrdSpE ActivateAuto()
        {
            var targetFolder = Path.GetTempPath();

            // Writes the request file to the temp folder. If that fails, its code is returned and
            // nothing is sent.
            var error = GenerateSendToServerFile(targetFolder, out var sentToServerFile);

            if (error != GrdSpE.OK)
            {
                return error;
            }

            // The body is {"data": <base64 of the request file>}.
            dynamic json = new JObject();
            json.data = Convert.ToBase64String(File.ReadAllBytes(sentToServerFile));
            RestRequest request = new RestRequest(ActivateLicenseApiName).AddJsonBody((JObject)json);

            try
            {
                // Blocks until the POST completes or the token cancels. Any exception while
                // posting or reading the reply becomes ActivationException.
                dynamic response = Client.PostAsync<JObject>(request, TimeoutToken).GetAwaiter().GetResult();

                if (response == null)
                {
                    return GrdSpE.ActivationError;
                }

                // A non-OK server errorCode is returned unchanged, so it can be looked up in
                // Errors.Msgs like a local code.
                var result = (GrdSpE) response.errorCode;
                if (result != GrdSpE.OK)
                {
                    return result;
                }

                // The data field holds the licence file as base64. It is decoded into a new temp
                // file whose path the native call then reads.
                string fileContents = response.data;
                var tempFile = Path.GetTempFileName();
                File.WriteAllBytes(tempFile, Convert.FromBase64String(fileContents));

                return NativeApi.ActivateSPLicenseFileFromServer(tempFile);
            }
            catch (Exception)
            {
                return GrdSpE.ActivationException;
            }
        }

        public GrdSpE GenerateSendToServerFile(string targetFolder, out string sentToServerFile)
        {
            sentToServerFile = Path.Combine(targetFolder, "info.toserver");

            try
            {
                var error = NativeApi.PrepareSPLicenseToSend(licenseTemplate, serialNumber, sentToServerFile);

                if (error != GrdSpE.OK)
                {
                    // On failure the out path is empty, so callers must check the code before
                    // using it.
                    sentToServerFile = string.Empty;
                }

                return error;
            }
            catch (Exception)
            {
                sentToServerFile = string.Empty;

                return GrdSpE.ActivationError;
            }
        }

        public GrdSpE ActivateByFromServerFile(string fromServerFile)
        {
            // A missing file gives InvalidArg without calling the DLL.
            if (!File.Exists(fromServerFile))
            {
                return GrdSpE.InvalidArg;
            }

            return NativeApi.ActivateSPLicenseFileFromServer(fromServerFile);
        }

        private static class NativeApi
        {
            [DllImport(DllName, EntryPoint = "ActivateSPLicenseFileFromServerW", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
            public static extern GrdSpE ActivateSPLicenseFileFromServer([In] [MarshalAs(UnmanagedType.LPWStr)] string szGrdSPLicenseFileNameFromServer);

            /// <summary>
            /// serialNumber has no MarshalAs, so it is passed as a narrow string per CharSet.Ansi.
            /// Both paths are passed as wide strings.
            /// </summary>
            [DllImport(DllName, EntryPoint = "PrepareSPLicenseToSendW", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
            public static extern GrdSpE PrepareSPLicenseToSend([In] [MarshalAs(UnmanagedType.LPWStr)] string licenseTemplate, [In] string serialNumber, [In] [MarshalAs(UnmanagedType.LPWStr)] string outFile);
        }
    }
}
