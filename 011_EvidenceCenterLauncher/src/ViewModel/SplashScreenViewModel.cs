/*
 * Holds what the splash screen binds to: licence type, customer name, support expiry and an
 * optional module list. ValidateLicense fills these from a features manager whose configuration is
 * valid and names a licence type, and otherwise clears the module list. FillControlFromBec sets
 * the same data from plain values. ShouldDisplayModules gates the module list on both paths.
 * OnCloseClicked raises Close, which RootViewModel turns into an exit and
 * SplashScreenWindowViewModel into a close request.
 */
using System;
using Fennetor.Core.License;
using EvidenceCenter.Launcher.FeaturesManager;
using EvidenceCenter.Launcher.Model;

namespace EvidenceCenter.Launcher.ViewModel;

internal class SplashScreenViewModel : SimpleViewModelBase, ISplashScreenViewModel
{
    public const string ProductName = "Triage";

    private ProductType _productType = ProductType.TRIAGE;
    private FeatureModuleCollection _featureModuleCollection;
    private LicenseType _licenseType;
    private string _registeredTo;
    private string _supportExpirationDate;
    private bool _isAnimated;

    public event EventHandler Close;

    public SplashScreenViewModel()
    {
        DisplayName = ProductName;
        FeatureModuleCollection = new FeatureModuleCollection();
        _isAnimated = true;
        _isDraggable = true;
        InitializeHolidaySplash();
    }

    public string VersionNumber => "v.1.3";
    public string CopyrightRevisionDate => "2023";

    public FeatureModuleCollection FeatureModuleCollection
    {
        get => _featureModuleCollection;
        set => SetAndNotify(ref _featureModuleCollection, value);
    }

    public ProductType ProductType
    {
        get => _productType;
        set => SetAndNotify(ref _productType, value);
    }

    public LicenseType LicenseType
    {
        get => _licenseType;
        set => SetAndNotify(ref _licenseType, value);
    }

    public string RegisteredTo
    {
        get => _registeredTo;
        set => SetAndNotify(ref _registeredTo, value);
    }

    public string SupportExpirationDate
    {
        get => _supportExpirationDate;
        set => SetAndNotify(ref _supportExpirationDate, value);
    }

    /// <summary>
    /// On an invalid configuration or LicenseType.None, only FeatureModuleCollection is cleared, so
    /// LicenseType, RegisteredTo and SupportExpirationDate keep their earlier values.
    /// </summary>
    public void ValidateLicense(FeaturesManager.FeaturesManager manager)
    {
        if (!manager.IsConfigurationValid)
        {
            FeatureModuleCollection = null;
            return;
        }

        var licenseType = manager.LicenseType;
        if (licenseType == LicenseType.None)
        {
            FeatureModuleCollection = null;
            return;
        }

        LicenseType = licenseType;
        RegisteredTo = manager.CustomerName;
        SupportExpirationDate = manager.FormattedSupportExpiration;

        // A new collection is created before filling, so earlier modules are replaced rather than
        // merged.
        if (ShouldDisplayModules(LicenseType))
        {
            FeatureModuleCollection = new FeatureModuleCollection();
            FeatureModuleCollection.Fill(manager.EnabledModules, manager.DisabledModules);
        }
    }

    /// <summary>
    /// Returns false for every licence type, so both ValidateLicense and FillControlFromBec stop
    /// before the module list is filled.
    /// </summary>
    private static bool ShouldDisplayModules(LicenseType licenseType)
    {
        return false;
    }

    public void FillControlFromBec(LicenseType licenseType, System.Collections.Generic.IReadOnlyList<string> enabledModules,
        System.Collections.Generic.IReadOnlyList<string> disabledModules, string customerName, string supportExpirationDate)
    {
        LicenseType = licenseType;
        // When modules are not shown, only LicenseType is updated; the customer name and expiry
        // are set only together with the modules.
        if (!ShouldDisplayModules(LicenseType)) return;
        RegisteredTo = customerName;
        SupportExpirationDate = supportExpirationDate;
        FeatureModuleCollection.Fill(enabledModules, disabledModules);
    }

    private void InitializeHolidaySplash()
    {
    }

    public void OnCloseClicked()
    {
        // Raised with a null sender; the shown subscribers act only on the event itself.
        Close?.Invoke(null, EventArgs.Empty);
    }

    public bool IsAnimated
    {
        get { return _isAnimated; }
        set { SetAndNotify(ref _isAnimated, value); }
    }

    private bool _isDraggable;
    private bool _canCloseByButton;
    private string _holidayImageSource;

    public bool CanCloseByButton
    {
        get { return _canCloseByButton; }
        set { SetAndNotify(ref _canCloseByButton, value); }
    }

    public string HolidayImageSource
    {
        get { return _holidayImageSource; }
        set { SetAndNotify(ref _holidayImageSource, value); }
    }

    private bool _isHoliday;

    public bool IsHoliday
    {
        get { return _isHoliday; }
        set { SetAndNotify(ref _isHoliday, value); }
    }
}
