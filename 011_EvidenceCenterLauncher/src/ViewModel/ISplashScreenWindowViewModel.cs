/*
 * Window-level splash contract. It takes the same FillControlFromBec data as the splash content
 * and adds IsDraggable, but it has no Close event and no ValidateLicense method.
 */
using Fennetor.Core.License;
using EvidenceCenter.Launcher.FeaturesManager;

namespace EvidenceCenter.Launcher.ViewModel
{
    public interface ISplashScreenWindowViewModel : IViewModelBase
    {
        void FillControlFromBec(LicenseType licenseType, System.Collections.Generic.IReadOnlyList<string> enabledModules, System.Collections.Generic.IReadOnlyList<string> disabledModules, string customerName, string supportExpirationDate);

        bool IsAnimated { get; set; }

        bool IsDraggable { get; set; }

        /// <summary>
        /// Startup screen can be closed on X button clicked
        /// </summary>
        bool CanCloseByButton { get; set; }
    }
}
