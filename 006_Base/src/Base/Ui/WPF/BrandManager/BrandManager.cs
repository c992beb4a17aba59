using Fennetor.Core.License;
using EvidenceCenter;
using EvidenceCenter.Base;
using EvidenceCenter.Ui.Interface;
using System;
using System.Globalization;
using System.IO;

namespace Base.Ui.WPF.BrandManager
{
    public sealed class BrandManager : IBrandManager
    {
        private string _registeredTo;

        /// <summary>
        /// Indices match the array built in ProductFullNameWithBuild. With short name "Tool" and
        /// build "42" on x86 the result is "&lt;company&gt; Tool (32 bit) | v.1.3.42". On other
        /// architectures {4} is empty, giving "&lt;company&gt; Tool | v.1.3.42".
        /// </summary>
        private const string productWithBuildFormat = "{0} {1} {4}| {2}.{3}";
        /// <summary>
        /// The trailing space keeps the prefix apart from the "|" that follows {4} in the format.
        /// </summary>
        private const string productX86Prefix = "(32 bit) ";
        /// <summary>
        /// {0} takes a literal vendor name and {1} the current year, so the end of the range
        /// follows the machine clock.
        /// </summary>
        private const string copyrightYearsFormat = "(C) {0} 2002-{1}";
        /// <summary>
        /// Assigned once in the static constructor, before any instance exists.
        /// </summary>
        private static readonly string urlWithProductVersion;

        private readonly string _helpFileName;
        private readonly string _productShortName;
        /// <summary>
        /// Stays empty when the constructor is told there is no product key.
        /// </summary>
        private readonly string _productKey = string.Empty;

        public BrandManager(string productShortName, string helpFileName = null,
            bool hasProductKey = true, string registeredTo = null)
        {
            _helpFileName = helpFileName;
            // Must be assigned before the key below, because ProductName reads ProductShortName.
            _productShortName = productShortName;
            if(hasProductKey)
            {
                // The key is CompanyKey, a backslash, then ProductName, for example
                // "<CompanyKey>\Tool Trial <bitness suffix>". It therefore differs between bitness
                // builds.
                _productKey = string.Format(CultureInfo.InvariantCulture, @"{0}\{1}",
                Constants.CompanyKey, ProductName);
            }
            _registeredTo = registeredTo;
        }


        /// <summary>
        /// Joins the roaming ApplicationData folder with two fixed subfolders. The path is rebuilt
        /// on every read and is not created here.
        /// </summary>
        public string DefaultAppDataRootDir
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                    "Vendorsoft",
                                    "Triage");
            }
        }
        /// <summary>
        /// Builds a fresh argument array on each read, so the build number and architecture are
        /// queried every time.
        /// </summary>
        public string ProductFullNameWithBuild
        {
            get
            {
                object[] arr = new object[5];
                arr[0] = Constants.CompanyName;
                arr[1] = ProductShortName;
                arr[2] = "v.1.3";
                arr[3] = EvidenceCenter.BuildInfo.GetBuildVersion();
                arr[4] = string.Empty;
                if (EnvironmentInfo.GetArchitecture() == EnvironmentInfo.Architecture.X86)
                {
                    arr[4] = productX86Prefix;
                }
                return string.Format(productWithBuildFormat, arr);
            }
        }
        /// <summary>
        /// The "v.1.3" literal also appears in ProductVersionNumber and ProductFullNameWithBuild,
        /// so a version change must touch all three.
        /// </summary>
        public string ProductVersionWithBuild
        {
            get
            {
                return "v.1.3." + EvidenceCenter.BuildInfo.GetBuildVersion();
            }
        }
        public string ProductVersionNumber
        {
            get
            {
                return "v.1.3";
            }
        }
        public string ProductBuildNumber
        {
            get
            {
                return EvidenceCenter.BuildInfo.GetBuildVersion();
            }
        }

        public string ProductVersionUrl
        {
            get
            {
                return urlWithProductVersion;
            }
        }

        public string PersonalCabinetUrl
        {
            get
            {
                return Constants.PersonalCabinetURL;
            }
        }

        /// <summary>
        /// This and the following link properties return fixed literals and use no instance state.
        /// </summary>
        public string Checkm8PurchaseUrl
        {
            get
            {
                return "https://vendor.example/pricing/checkm8";
            }
        }

        public string Checkm8TroubleshootingUrl
        {
            get
            {
                return "https://vendor.example/checkm8-troubleshooting";
            }
        }

        public string KirinTroubleshootingUrl
        {
            get
            {
                return "https://vendor.example/kirin-troubleshooting";
            }
        }

        public string DisableScreenLockUrl
        {
            get
            {
                return "https://vendor.example/help/how-to-disable-screen-lock";
            }
        }

        public string WhatsNewUrl
        {
            get { return "https://vendor.example/new"; }
        }

        public string AdvancedFiltersUrl
        {
            get
            {
                return "https://vendor.example/advanced-filters";
            }
        }

        public string AmazonDemoUrl
        {
            get
            {
                return "https://www.youtube.com/watch?v=5PCe7pDvlcY";
            }
        }

        public string ApkDowngradeTroubleshootingUrl
        {
            get
            {
                return "https://vendor.example/android-apk-downgrade-troubleshooting";
            }
        }

        public string SignalDecryptionUrl
        {
            get
            {
                return "https://vendor.example/signal-decryption";
            }
        }

        public string EvidenceCenterXUrl
        {
            get
            {
                return "https://vendor.example/x";
            }
        }

        public string TriageUrl
        {
            get
            {
                return "https://vendor.example/triage";
            }
        }

        public string CompanyName
        {
            get
            {
                return Constants.CompanyName;
            }
        }

        public string CompanySupportMail
        {
            get
            {
                return "support@vendor.example";
            }
        }

        public string HelpFileName
        {
            get
            {
                return _helpFileName;
            }
        }

        public string ProductShortName
        {
            get
            {
                return _productShortName;
            }
        }

        /// <summary>
        /// ProductEditionName is the constant "Trial", so the first branch is always taken here,
        /// giving for example "Tool Trial &lt;suffix&gt;". The second branch only matters if the
        /// edition becomes empty.
        /// </summary>
        public string ProductName
        {
            get
            {
                string productEditionName = ProductEditionName;
                if (!string.IsNullOrEmpty(productEditionName))
                {
                    return ProductShortName + " " +
                        productEditionName + " " +
                        EnvironmentInfo.GetBitnessSuffix();
                }
                return ProductShortName + " " + EnvironmentInfo.GetBitnessSuffix();
            }
        }
        /// <summary>
        /// Same layout as ProductName, with the version and build inserted before the suffix, for
        /// example "Tool Trial v.1.3.42 &lt;suffix&gt;".
        /// </summary>
        public string ProductNameWithEditionAndVersionNumber
        {
            get
            {
                string productEditionName = ProductEditionName;
                if (!string.IsNullOrEmpty(productEditionName))
                {
                    return ProductShortName + " " +
                        productEditionName + " " +
                         ProductVersionWithBuild + " " +
                        EnvironmentInfo.GetBitnessSuffix();
                }
                return ProductShortName + " " + ProductVersionWithBuild + " " + EnvironmentInfo.GetBitnessSuffix();
            }
        }

        public string ProductEditionName
        {
            get
            {
                return "Trial";
            }
        }

        public string ProductKey
        {
            get
            {
                return _productKey;
            }
        }

        private static string GetProductPurchaseUrl()
        {
            return (Constants.ProductPurchaseUrl);
        }

        public string ProductPurchaseUrl
        {
            get
            {
                return (GetProductPurchaseUrl());
            }
        }

        /// <summary>
        /// Returns the purchase URL from Constants, not the value of PersonalCabinetUrl.
        /// </summary>
        public string PersonalCabinet
        {
            get
            {
                return ProductPurchaseUrl;
            }
        }

        public string CopyrightYears
        {
            get
            {
                return string.Format(copyrightYearsFormat, "Vendorsoft", DateTime.Now.Year);
            }
        }

        /// <summary>
        /// Reads the "CustomerName" feature on first access when no name was passed in and caches
        /// it. If the lookup yields null, it is repeated on the next read.
        /// </summary>
        public string RegisteredTo
        {
            get
            {
                if (_registeredTo == null)
                {
                    IFeaturesManager flags = FeaturesManagerProvider.GetFeaturesManager();
                    _registeredTo = flags.GetFeatureStrValue("CustomerName");
                }
                return _registeredTo;
            }
        }

        /// <summary>
        /// Static and fixed to false, so callers need no instance to check it.
        /// </summary>
        public static bool IsIncidentInvestigations
        {
            get
            {
                return false;
            }
        }

        static BrandManager()
        {
            urlWithProductVersion = "https://vendor.example/becver.txt";
        }
    }
}
