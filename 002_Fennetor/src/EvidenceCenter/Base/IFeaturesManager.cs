/*
 * Contract for asking which features and modules are on, reading a feature's value as a date,
 * string, integer or list, and reading edition, expiry, license type, customer, registration key
 * and the feature file's path and text.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Fennetor.Core.License;

namespace EvidenceCenter.Base
{
    [Obfuscation(Feature = "renaming", Exclude = false, ApplyToMembers = true)]
    public interface IFeaturesManager
    {
        bool HasFeature(string featureName);

        bool HasModule(string moduleName);

        DateTime GetFeatureDateTimeValue(string featureName);

        string GetFeatureStrValue(string featureName);

        int GetFeatureIntValue(string featureName);

        IList<string> GetFeatureListValue(string featureName);

        bool IsTeamEdition { get; }

        bool IsLicenseExpired { get; }

        string FeatureFilePath { get; }

        string FeatureFileText { get; }

        string RegistrationKey { get; }

        string CustomerName { get; }
        
        LicenseType LicenseType { get; }

        /// <summary>
        /// Both module lists are exposed as read-only views.
        /// </summary>
        IReadOnlyList<string> EnabledModules { get; }

        IReadOnlyList<string> DisabledModules { get; }
    }
}
