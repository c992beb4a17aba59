/*
 * Checks for a protection dongle and whether one matches a hardware ID from the licence held by
 * FeaturesManager. Refresh starts the Grd API and lists every dongle reachable with the configured
 * access code and interface into AllFoundLicenses. It then searches for each licence hardware ID
 * in turn, and the first hit becomes MatchedLicense with NoError. If nothing matches, it picks a
 * failure status from the UsbKey and NetworkLicense features. Initialize, Uninitialize, ScopeFlag
 * and IdsFromLicenseFile are virtual, so a derived class can replace the startup, scope or ID
 * source.
 */
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Launcher.FeaturesManager;
using EvidenceCenter.Launcher.Licensing.Impl;
using EvidenceCenter.Launcher.Protection;
using Guardant;

namespace EvidenceCenter.Launcher.Licensing
{
    internal class LocalInformation : IInformation
    {
        public string MatchedLicense { get; private set; } = string.Empty;

        public LicensingStatus LicensingStatus { get; protected set; }

        public IReadOnlyList<string> AllFoundLicenses { get; private set; }

        protected FeaturesManager.FeaturesManager FeaturesManager { get; }

        protected const uint IdErrorValue = 0;

        private readonly uint _accessCode;
        private readonly uint _program;
        private readonly GrdFMI _interfaceFlag;

        private const uint DemoSpTrialId = 0x80015469;

        /// <summary>
        /// By default the search uses the USB interface with one access code. The UsbKey feature
        /// switches it to ParLPT with another code, and the program number is 0 either way. These
        /// values feed every KeySearch in Refresh.
        /// </summary>
        public LocalInformation(FeaturesManager.FeaturesManager featuresManager)
        {
            FeaturesManager = featuresManager;

            _accessCode = 0x466C0975;
            _program = 0x0;
            _interfaceFlag = GrdFMI.USB;

            if (FeaturesManager.HasFeature("UsbKey"))
            {
                _program = 0x0;
                _accessCode = 0xEF8AECC3;
                _interfaceFlag = GrdFMI.ParLPT;
            }
        }

        protected virtual bool Initialize()
        {
            var ganStatus = GrdApi.GrdStartup(GrdFMR.Local);

            return ganStatus == GrdE.OK;
        }

        protected virtual void Uninitialize()
        {
            try
            {
                LicensingStatus = LicensingStatus.DongleIsNotInserted;

                GrdApi.GrdCleanup();
            }
            catch
            {
                // Do nothing.
            }
        }

        protected virtual GrdFMR ScopeFlag => GrdFMR.Local;

        public LicensingStatus Refresh()
        {
            if (!Initialize())
                return LicensingStatus.CannotListAttachedLicenses;

            try
            {
                using (var localKeyManager = new KeySearch(_accessCode, ScopeFlag, _program, _interfaceFlag))
                {
                    var ganStatus = localKeyManager.FindAll(out var ids);
                    switch (ganStatus)
                    {
                        // These four codes count as a finished listing, even when nothing was
                        // found. Any other code ends Refresh with CannotListAttachedLicenses and
                        // leaves AllFoundLicenses as it was.
                        case GrdE.OK:
                        case GrdE.ConnFull:
                        case GrdE.DongleNotFound:
                        case GrdE.AllDonglesFound:
                            AllFoundLicenses = ids.Select(licenseId => FormatDongleId(licenseId)).ToList();
                            break;
                        default:
                            return LicensingStatus.CannotListAttachedLicenses;
                    }
                }

                // Searches for IDs in list order and stops at the first dongle found, so with IDs
                // [A, B] both present, A's dongle is reported. An empty list goes straight to the
                // failure choice below.
                foreach (var hardwareId in IdsFromLicenseFile)
                {
                    using (var localKeyManager = new KeySearch(_accessCode, ScopeFlag, _program, hardwareId, _interfaceFlag))
                    {
                        var ganStatus = localKeyManager.FindOne(out var id);
                        if (ganStatus == GrdE.OK)
                        {
                            MatchedLicense = FormatDongleId(id);

                            return LicensingStatus.NoError;
                        }
                    }
                }

                var err = LicensingStatus.SpLicenseIsNotActivated;
                if (FeaturesManager.HasFeature("UsbKey"))
                {
                    err = AllFoundLicenses.Count > 0
                        ? LicensingStatus.InvalidDongle
                        : LicensingStatus.DongleIsNotInserted;

                    // LicensingStatus is not assigned earlier in this method, so this choice
                    // depends on the value it held on entry. That can be DongleIsNotInserted, left
                    // by an earlier Refresh's Uninitialize.
                    if (FeaturesManager.HasFeature("NetworkLicense"))
                    {
                        err = LicensingStatus == LicensingStatus.NoServerConfigFile
                        ? LicensingStatus.ServerFileNotFound
                        : LicensingStatus.ServerNotExecuted;
                    }
                }
                
                return err;
            }
            catch
            {
                return LicensingStatus.CannotListAttachedLicenses;
            }
            finally
            {
                // Runs on every exit from the try, releasing the API and setting LicensingStatus
                // to DongleIsNotInserted. A failed Initialize returns before the try, so it skips
                // this.
                Uninitialize();
            }
        }

        private static string FormatDongleId(uint id)
        {
            var str = $"{id:X8}";
            return str;
        }

        /// <summary>
        /// Null or empty input gives an empty list. Entries that parse to 0 are dropped, so a
        /// hardware ID of 0 is never searched for.
        /// </summary>
        private static IList<uint> ParseDongleId(IList<string> idsStr)
        {
            IList<uint> hardwareIds = new List<uint>();

            if (idsStr == null || !idsStr.Any())
            {
                return hardwareIds;
            }

            foreach (var s in idsStr)
            {
                var hardwareId = ParseDongleId(s);
                if (hardwareId != 0)
                {
                    hardwareIds.Add(hardwareId);
                }
            }

            return hardwareIds;
        }

        protected static uint ParseDongleId(string idStr)
        {
            if (string.IsNullOrEmpty(idStr))
            {
                return 0;
            }

            // HexNumber accepts surrounding whitespace but no "0x" prefix. For example, "1f" gives
            // 31, while "0x1F" and the overflowing "100000000" both give 0.
            if (!uint.TryParse(idStr, System.Globalization.NumberStyles.HexNumber,
                    System.Globalization.CultureInfo.InvariantCulture, out var result))
            {
                return 0;
            }

            return result;
        }

        /// <summary>
        /// Parsed again from FeaturesManager.HardwareIds on each read.
        /// </summary>
        protected virtual IList<uint> IdsFromLicenseFile =>
            ParseDongleId(FeaturesManager.HardwareIds);
    }
}
