/*
 * Start page of the triage wizard. Its next page is fixed at construction: administrators go to
 * the RAM-or-not choice, and everyone else goes straight to source selection. The page is always
 * valid, focuses Next and cannot go back. On the first view load it shows a license notice when
 * the license has expired or expires within 30 days. The renew action opens the brand's personal
 * cabinet address.
 */
using System;
using Triage.Ui.Controller;

using System.Diagnostics;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;
using EvidenceCenter.Ui.Interface;
using Triage.Ui.ViewModel.Navigation;
using Fennetor.Resources;
using EvidenceCenter.Ui.Helpers;
using EvidenceCenter.Ui.WPF.Localization.Locale;

namespace Triage.Ui.ViewModel.Pages
{
    public sealed class HomeViewModel : TriageNavigationMemberViewModelBase, IHomeViewModel
    {
        private readonly INavigationMember nextPage;

        private bool isLicenseExpirationInfoVisible;

        private bool _useLicenseExpirationSoonText;

        private bool isTrialLeftDaysInfoVisible;

        private string numberTrialLeftDays;

        public override bool CanGoBack => false;

        public override bool IsValid => true;

		public override bool IsNextFocused => true;

		public override Lazy<INavigationMember> GetNextPage => new Lazy<INavigationMember>(() => nextPage);

        public bool IsLicenseExpirationInfoVisible
        {
            get => isLicenseExpirationInfoVisible;
            set => this.SetAndNotify(ref isLicenseExpirationInfoVisible, value);
        }

        public bool UseLicenseExpirationSoonText
        {
            get => _useLicenseExpirationSoonText;
            set => this.SetAndNotify(ref _useLicenseExpirationSoonText, value);
        }

        public bool IsTrialLeftDaysInfoVisible
        {
            get => isTrialLeftDaysInfoVisible;
            set => this.SetAndNotify(ref isTrialLeftDaysInfoVisible, value);
        }

        public string NumberTrialLeftDays
        {
            get => numberTrialLeftDays;
            set => this.SetAndNotify(ref numberTrialLeftDays, value);
        }

        private bool _RAMAcquisitionEnabled;

        public bool RAMAcquisitionEnabled
        {
            get => _RAMAcquisitionEnabled;
            set => SetAndNotify(ref _RAMAcquisitionEnabled, value);
        }

        public HomeViewModel(INavigationPanelViewModelFactory panelFactory, IRamOrNotRamViewModelFactory ramOrNotRamViewModelFactory, ISelectSourceViewModelFactory selectSourceViewModelFactory)
            : base(PropertiesTerms.Steps)
        {
            // RAM acquisition is offered only to administrators, and this flag also decides the
            // next page.
            RAMAcquisitionEnabled = panelFactory.IsAdministrator;
            if (RAMAcquisitionEnabled)
            {
                nextPage = ramOrNotRamViewModelFactory.CreateViewModel();
            }
            else
            {
                nextPage = selectSourceViewModelFactory.CreateViewModel();
            }
        }

        protected override void OnFirstTimeViewLoaded()
        {
            base.OnFirstTimeViewLoaded();
            // The trial notice is always hidden here, and NumberTrialLeftDays is never set in this
            // class.
            IsTrialLeftDaysInfoVisible = false;
            var licenseExpiration = EvidenceCenterGui.Instance.FeaturesManager.GetFeatureDateTimeValue("LicenseExpiration");
            // Example: an expiration yesterday shows the expired text, and one in 10 days shows
            // the expiring-soon text. One in 45 days changes nothing, so the notice keeps its
            // default hidden state.
            if (licenseExpiration < DateTime.Now)
            {
                IsLicenseExpirationInfoVisible = true;
                UseLicenseExpirationSoonText = false;
            }
            else if (licenseExpiration < DateTime.Now + TimeSpan.FromDays(30))
            {
                IsLicenseExpirationInfoVisible = true;
                UseLicenseExpirationSoonText = true;
            }
        }

        public void OnRenewClick()
        {
            // The process launch runs inside ExceptionHelper's handler rather than being called
            // directly.
            ExceptionHelper.SafeLoggedAndShowWindowHandler(
                () =>
                {
                    Process.Start(EvidenceCenterGui.Instance.BrandManager.PersonalCabinetUrl);
                });
        }
    }
}
