/*
 * Splash screen content contract. It raises Close for its host. It fills its display either from
 * license data (a license type, the enabled and disabled module names, the customer name and the
 * support expiry as preformatted text) or by validating through a FeaturesManager.
 */
using System;
using Fennetor.Core.License;
using EvidenceCenter.Launcher.FeaturesManager;

namespace EvidenceCenter.Launcher.ViewModel
{
    public interface ISplashScreenViewModel : IViewModelBase
    {
        event EventHandler Close;

        LicenseType LicenseType { get; set; }

        void ValidateLicense(FeaturesManager.FeaturesManager manager);
        /// <summary>
        /// The expiry date arrives as a string, so the caller does any date formatting.
        /// </summary>
        void FillControlFromBec(LicenseType licenseType, System.Collections.Generic.IReadOnlyList<string> enabledModules, System.Collections.Generic.IReadOnlyList<string> disabledModules, string customerName, string supportExpirationDate);

        bool IsAnimated { get; set; }

        /// <summary>
        /// Startup screen can be closed on X button clicked
        /// </summary>
        bool CanCloseByButton { get; set; }
    }
}
