/*
 * Finds a license feature file, either a plain XML file or one packed in a zip archive, parses its
 * triage/hardwareId, triage/feature and triage/module entries into lists and name/value maps, and
 * answers license queries from those maps. Construction sets _featureFile first and then parses
 * it; later queries only read the maps and HardwareIds, so a failed parse leaves them empty and
 * every boolean query false. The parameterless constructor looks in the application folder and
 * prefers the plain license over the compressed one. A compressed path given directly is unpacked
 * to a temporary file instead.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Fennetor.Core.License;
using EvidenceCenter.Base;
using EvidenceCenter.Launcher.Helpers;
using ICSharpCode.SharpZipLib.Zip;
using Features = Fennetor.Core.License.Features;

namespace EvidenceCenter.Launcher.FeaturesManager
{
    public sealed class FeaturesManager : IFeaturesManager
    {
        /// <summary>
        /// Path of the XML actually parsed; for a compressed input this is the unpacked temporary
        /// copy, and it stays null if no license was found.
        /// </summary>
        private string _featureFile;
        private string _demoFile;

        public string FeatureFilePath => _featureFile;

        #region Constants
        public const string ProductEditionTrial = "Trial";
        #endregion

        #region privates
        /// <summary>
        /// XmlDocument.Load throws on malformed XML; SafeParseFeatures catches it and marks the
        /// configuration invalid.
        /// </summary>
        private static XmlDocument ReadXmlToDoc(TextReader reader)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(reader);
            return xmlDoc;
        }

        /// <summary>
        /// XPathCombine("triage", "feature") gives "triage/feature", which from the document node
        /// matches the feature children of a root element named triage.
        /// </summary>
        static string XPathCombine(string path, string elementName) 
        {
            return path + "/" + elementName;
        }
        #endregion

        #region methods
        /// <summary>
        /// Reads the features file. If it does not exist, returns null
        /// </summary>
        /// <returns></returns>
        private XmlDocument GetXmlDoc()
        {
            var featureFile = _demoFile;
            if (File.Exists(_featureFile))
            {
                featureFile = _featureFile;
            }
            else
            {
                // A null document makes the first SelectNodes in ParseFeatures throw, which
                // SafeParseFeatures turns into an invalid configuration.
                return null;
            }

            using (var reader = new StreamReader(featureFile, Encoding.UTF8))
            {
                return ReadXmlToDoc(reader);
            }
        }

        private bool ParseFeatures(out Dictionary<string, string> featuresMap, out Dictionary<string, string> modulesMap)
        {
            featuresMap = new Dictionary<string, string>();
            modulesMap = new Dictionary<string, string>();
            XmlDocument xmlDoc = GetXmlDoc();

            // HardwareIds is replaced here, before the features are read, so a later exception can
            // leave it filled even though the feature and module maps are discarded.
            HardwareIds = new List<string>();
            string xpath_to_hardware_id = XPathCombine("triage", "hardwareId");

            XmlNodeList hardwareIdList = xmlDoc.SelectNodes(xpath_to_hardware_id);

            if (hardwareIdList != null)
            {
                foreach (XmlNode node in hardwareIdList.OfType<XmlNode>())
                {
                    // Only carriage returns and line feeds are stripped from the ends; spaces and
                    // tabs stay part of the ID.
                    HardwareIds.Add(node.InnerText.Trim(new char[] { '\r', '\n' }));
                }
            }

            string xpath_to_features = XPathCombine("triage", "feature");

            var featureList = xmlDoc.SelectNodes(xpath_to_features);
            if (featureList != null)
            {
                foreach (XmlNode node in featureList)
                {
                    var name = node["name"];
                    var value = node["value"];
                    if (name != null && value != null)
                    {
                        var featureName = name.InnerText;
                        // With duplicate feature names the first entry wins, and later values are
                        // ignored.
                        if (!featuresMap.ContainsKey(featureName))
                        {
                            featuresMap.Add(name.InnerText, value.InnerText);
                        }
                    }
                }
            }

            // Module entries are read as the features are: name and value children, first one wins.
            foreach (XmlNode node in xmlDoc.SelectNodes(XPathCombine("triage", "module")))
            {
                var name = node["name"];
                var value = node["value"];
                if (name != null && value != null && !modulesMap.ContainsKey(name.InnerText))
                {
                    modulesMap.Add(name.InnerText, value.InnerText);
                }
            }

            // Always true on completion; failures surface only as exceptions, which
            // SafeParseFeatures converts to false.
            return true;
        }

        private bool SafeParseFeatures(out Dictionary<string, string> featuresMap, out Dictionary<string, string> modulesMap)
        {
            try
            {
                return ParseFeatures(out featuresMap, out modulesMap);
            }
            catch
            {
                // On any exception the out maps are replaced by empty ones, so callers never see
                // partly filled maps.
                featuresMap = new Dictionary<string, string>();
                modulesMap = new Dictionary<string, string>();
                return false;
            }
        }

        /// <summary>
        /// The plain license in the application folder takes precedence; otherwise the compressed
        /// one is unpacked to that same plain path, so later runs find the plain file directly.
        /// </summary>
        private bool PrepareLicenseFile(string licenseFilename, string packedLicenseFilename, out string licenseFileFullpath)
        {
            var plainLicensePath = FileHelper.GetFileNameInAppFolder(licenseFilename);
            if (File.Exists(plainLicensePath))
            {
                licenseFileFullpath = plainLicensePath;
                return true;
            }

            // Set before the compressed check so the out value is empty when neither file exists;
            // in that case IsFailedToUnpackLicense is left unchanged.
            licenseFileFullpath = string.Empty;
            var compressedLicensePath = FileHelper.GetFileNameInAppFolder(packedLicenseFilename);
            if (!File.Exists(compressedLicensePath))
            {
                return false;
            }

            IsFailedToUnpackLicense = !UnPackLicenseFile(compressedLicensePath, licenseFilename, plainLicensePath, out licenseFileFullpath);
            return !IsFailedToUnpackLicense;
        }

        /// <summary>
        /// Returns true and sets pathToUnpackedFile only after the named entry was copied
        /// completely; any exception yields false with an empty path.
        /// </summary>
        private static bool UnPackLicenseFile(string packedFeaturesPath, string licenseFilename, string whereToUnpack, out string pathToUnpackedFile)
        {
            pathToUnpackedFile = string.Empty;
            try
            {
                using (var zipFile = new ZipFile(packedFeaturesPath))
                {
                    ZipEntry entry = zipFile.GetEntry(licenseFilename);
                    // A missing entry or a directory entry with that name counts as failure.
                    if (entry == null || !entry.IsFile)
                    {
                        return false;
                    }

                    using (Stream inStream = zipFile.GetInputStream(entry))
                    {
                        using (
                            var outStream = new FileStream(whereToUnpack, FileMode.Create, FileAccess.Write, FileShare.Read))
                        {
                            byte[] buffer = new byte[8192];
                            ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(inStream, outStream, buffer);
                        }
                        pathToUnpackedFile = whereToUnpack;
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns an empty string when no license could be found or unpacked, which the
        /// parameterless constructor treats as an invalid configuration.
        /// </summary>
        private string GetLicenseFilePath()
        {
            string pathToUncompressedFeature;
            if (!PrepareLicenseFile(Features.LicenseUncompressedFile, Features.LicenseCompressedFile, out pathToUncompressedFeature))
            {
                return string.Empty;
            }

            return pathToUncompressedFeature;
        }

        #endregion

        /// <summary>
        /// featureFilePath must not be null, because InitFeatureManager calls EndsWith on it
        /// outside any try block.
        /// </summary>
        public FeaturesManager(string featureFilePath)
        {
            InitFeatureManager(featureFilePath);
        }
        public FeaturesManager()
        {
            // When this path is empty, _featureFile stays null and the maps stay empty, so every
            // feature query returns its default.
            var licenseFilePath = GetLicenseFilePath();
            if (string.IsNullOrEmpty(licenseFilePath))
            {
                IsConfigurationValid = false;
                return;
            }
            InitFeatureManager(licenseFilePath);
        }

        private void InitFeatureManager(string featureFilePath)
        {
            // The extension check is case-sensitive, so a compressed file with differently cased
            // extension is parsed as plain XML and fails.
            if (featureFilePath.EndsWith(Features.LicenseCompressedFileExt))
            {
                string pathToUnpackedFeaturesFile;
                try
                {
                    // The catch below also covers exceptions from obtaining the temporary file
                    // name, not only from unpacking.
                    if (!UnPackLicenseFile(featureFilePath, Features.LicenseUncompressedFile, FileHelper.GetTempFileName(),
                                            out pathToUnpackedFeaturesFile))
                    {
                        IsFailedToUnpackLicense = true;
                        IsConfigurationValid = false;
                        return;
                    }
                }
                catch
                {
                    IsFailedToUnpackLicense = true;
                    IsConfigurationValid = false;
                    return;
                }
                _featureFile = pathToUnpackedFeaturesFile;
            }
            else
            {
                _featureFile = featureFilePath;
            }

            Dictionary<string, string> featuresMap;
            Dictionary<string, string> modulesMap;
            // The maps are replaced only on success, so after a failed parse the empty
            // dictionaries from the field initializers remain.
            IsConfigurationValid = SafeParseFeatures(out featuresMap, out modulesMap);
            if (IsConfigurationValid)
            {
                features = featuresMap;
                modules = modulesMap;
            }
        }

        //Map containing features and their true/false values. 
        private Dictionary<string, string> features = new Dictionary<string, string>();

        /// <summary>
        /// Filled by ParseFeatures; RegistrationKey joins these IDs when the UsbKey feature is on.
        /// </summary>
        public IList<string> HardwareIds = new List<string>();

        //Map containing modules and their true/false values
        private Dictionary<string, string> modules = new Dictionary<string, string>();

        public bool HasFeature(string featureName)
        {
            bool value;
            // Missing, empty or non-boolean values all count as false; bool.TryParse ignores case,
            // so " TRUE " is true while "1" or "yes" is false.
            return TryParseBoolValue(GetStringValue(features, featureName, null), out value) && value;
        }

        public bool HasModule(string moduleName)
        {
            bool value;
            return TryParseBoolValue(GetStringValue(modules, moduleName, null), out value) && value;
        }

        public DateTime GetFeatureDateTimeValue(String featureName)
        {
            return GetDateTimeValue(featureName);
        }

        public bool IsReadOnly => false;

        //Returns a formatted date of support expiration.
        public string FormattedSupportExpiration
        {
            get
            {
                // Uses the current culture's short date pattern; a missing or unparseable
                // expiration prints the SQL minimum date.
                return GetDateTimeValue("LicenseExpiration").ToString("d", CultureInfo.CurrentCulture);
            }
        }

        public bool IsTrialFeatureFile => false;

        /// <summary>
        /// Matching is exact and case-sensitive, so "paid", "Academic" or a missing value all map
        /// to None.
        /// </summary>
        public LicenseType LicenseType
        {
            get
            {
                string licenseType = GetFeatureStrValue("LicenseType");

                if ("Paid".Equals(licenseType, StringComparison.InvariantCulture))
                {
                    return LicenseType.Paid;
                }
                else
                    if ("Demo".Equals(licenseType, StringComparison.InvariantCulture))
                {
                    return LicenseType.Demo;
                }
                else
                    if ("NotForResale".Equals(licenseType, StringComparison.InvariantCulture))
                {
                    return LicenseType.NotForResale;
                }
                else
                    return LicenseType.None;
            }
        }

        public bool IsLicenseExpired
        {
            get
            {
                // IsTrialFeatureFile is always false, so the date check below always runs.
                if (IsTrialFeatureFile)
                {
                    return false;
                }
                DateTime dt = GetFeatureDateTimeValue("LicenseExpiration");
                // A license counts as expired if its date lies before now or before the build
                // date; a missing or malformed LicenseExpiration yields the SQL minimum date and
                // is therefore always expired.
                return dt < DateTime.Now || dt < BuildInfo.BuildDate;
            }
        }

        public string RegistrationKey
        {
            get
            {
                // Without a true UsbKey feature the stored RegistrationKey string is returned, or
                // an empty string when absent.
                if (!HasFeature("UsbKey"))
                {
                    return GetFeatureStrValue("RegistrationKey");
                }

                var hardwareIds = HardwareIds;
                if (hardwareIds == null || !hardwareIds.Any())
                {
                    return string.Empty;
                }

                // For example, hardware IDs A1 and B2 give "A1, B2".
                return string.Join(", ", hardwareIds);
            }
        }

        public string CustomerName => GetFeatureStrValue("CustomerName");


        /// <summary>
        /// Never returns null: a missing name gives an empty string.
        /// </summary>
        public string GetFeatureStrValue(string propertyName)
        {
            string strValue;
            return features.TryGetValue(propertyName, out strValue) ? strValue : string.Empty;
        }

        public int GetFeatureIntValue(string featureName)
        {
            int value;
            // "12" gives 12; missing, non-numeric or out-of-range values give 0, since TryParse
            // fails on overflow.
            return int.TryParse(GetFeatureStrValue(featureName).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value)
                       ? value
                       : 0;
        }

        public IList<string> GetFeatureListValue(string featureName)
        {
            // "a, ,b," becomes ["a", "b"]: empty segments are dropped by Split, whitespace-only
            // ones by the Where after trimming.
            return GetFeatureStrValue(featureName)
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(item => item.Trim())
                .Where(item => item.Length > 0)
                .ToList();
        }

        public bool IsTeamEdition => HasModule(Features.ModuleTeamEdition);

        /// <summary>
        /// Reads the file that was parsed, so for compressed input this is the unpacked temporary
        /// copy; a null path gives an empty string because File.Exists returns false.
        /// </summary>
        public string FeatureFileText => File.Exists(_featureFile) ? File.ReadAllText(_featureFile, Encoding.UTF8) : string.Empty;

        private static string GetStringValue(IDictionary<string, string> propertyMap, string propertyName,
                                            string defValue)
        {
            string value;
            return propertyMap.TryGetValue(propertyName, out value) ? value : defValue;
        }

        /// <summary>
        /// Null and whitespace-only strings fail here instead of reaching bool.TryParse.
        /// </summary>
        private static bool TryParseBoolValue(string strValue, out bool boolValue)
        {
            if (strValue == null)
            {
                boolValue = false;
                return false;
            }

            strValue = strValue.Trim();
            if (strValue.Length == 0)
            {
                boolValue = false;
                return false;
            }

            return bool.TryParse(strValue, out boolValue);
        }

        /// <summary>
        /// Dates must match this pattern exactly with the en-US culture; a value with only a date
        /// part fails to parse.
        /// </summary>
        private const string DefaultDateTimeFormat = "yyyy.MM.dd HH:mm:ss";

        private DateTime GetDateTimeValue(string propertyName)
        {
            string strValue = GetFeatureStrValue(propertyName);
            if (strValue == null)
            {
                return DefaultDateTime;
            }

            strValue = strValue.Trim();
            if (strValue.Length == 0)
            {
                return DefaultDateTime;
            }

            DateTime value;

            // Any value not in the exact format falls back to DefaultDateTime instead of throwing.
            return DateTime.TryParseExact(
                strValue,
                DefaultDateTimeFormat,
                new CultureInfo("en-US"),
                DateTimeStyles.None,
                out value)
                       ? value
                       : DefaultDateTime;
        }

        private static DateTime DefaultDateTime
        {
            get
            {
                // The SQL Server minimum date serves as the "no date" value, which is earlier than
                // any real build or current date.
                return SqlDateTime.MinValue.Value;
            }
        }

        public bool IsConfigurationValid { get; private set; }
        public bool IsFailedToUnpackLicense { get; private set; }

        /// <summary>
        /// Recomputed on every call; modules listed in Features.AllModules but absent from the
        /// file, or with non-true values, count as disabled.
        /// </summary>
        private IReadOnlyList<string> GetModules(bool enabledModulesRequired)
        {
            var result = new List<string>();

            foreach (var module in Features.AllModules)
            {
                bool moduleEnabled = HasModule(module);
                if (enabledModulesRequired == moduleEnabled)
                {
                    result.Add(module);
                }
            }

            return result;
        }

        public IReadOnlyList<string> EnabledModules => GetModules(true);
        public IReadOnlyList<string> DisabledModules => GetModules(false);

        public ActivationErrorType CheckLicenseTypeToBuildType()
        {
            // An invalid or unpacked-failed configuration is not reported here; NoError is
            // returned for those states.
            if (!IsConfigurationValid || IsFailedToUnpackLicense)
            {
                return ActivationErrorType.NoError;
            }

            string licenseType = GetFeatureStrValue("LicenseType");

            // The presence of an InstantMessengers key marks an old-style license whatever its
            // value.
            if (LicenseType == LicenseType.None || features.ContainsKey("InstantMessengers"))
            {
                // "Academic" never maps to a LicenseType value, so an academic license always
                // reaches this branch and gets its own error.
                if ("Academic".Equals(licenseType, StringComparison.InvariantCulture))
                {
                    return ActivationErrorType.IncorrectBuildTypeForAcademicLicense;
                }

                return ActivationErrorType.OldTypeOfLicense;
            }

            // Either of these features set to true makes the license unsuitable for this build,
            // even when the type is otherwise valid.
            if (HasFeature("NetworkLicense") || HasFeature("UsbKey"))
            {
                return ActivationErrorType.IncorrectLicenseTypeForFixedBuild;
            }

            return ActivationErrorType.NoError;
        }
    }
}
