using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;

namespace EvidenceCenter.Ui.WPF.Localization
{
    /// <summary>
    /// Provides localization-related helper methods and constants. Each application, which needs localization, must include the namespace to its terms in the first resource dictionary in <code>Application.Resources.MergedDictionaries</code>.
    /// </summary>
    public static class LocalizationHelper
    {
        /// <summary>
        /// Initial localized key-value dict supplied by a service.
        /// </summary>
        private static IDictionary<string, string> _localizedTerms;

        /// <summary>
        /// The software resource dictionary key prefix.
        /// </summary>
        private const string SoftwareResourcePrefix = "Properties_SoftwareNames_";

        /// <summary>
        /// The properties terms resource dictionary key prefix.
        /// </summary>
        public const string PropertiesTermsPrefix = "Properties_Terms_";

        /// <summary>
        /// The key of a default category of properties which have no <see cref="CategoryAttribute"/> associated with it.
        /// </summary>
        private const string GeneralCategoryKey = "Properties_Terms_General";

        /// <summary>
        /// Saves localized terms in this instance with initial localization data supplied by a service.
        /// This information will be used in all relative attibubes in the future.
        /// </summary>
        /// <param name="localizedTerms">Localized terms.</param>
        public static void InitLocalizedTerms(IDictionary<string, string> localizedTerms)
        {
            // A null argument keeps any previously loaded terms instead of clearing them.
            if (localizedTerms == null)
            {
                return;
            }

            // Copied so later changes to the caller's dictionary do not affect lookups.
            _localizedTerms = new Dictionary<string, string>(localizedTerms);
        }

        /// <summary>
        /// Gets a localized string from application resources. If not found returns the argument.
        /// </summary>
        /// <param name="key">String resource dictionary key.</param>
        /// <returns></returns>
        public static string GetLocalizedStringResource(string key)
        {
            if (!TryGetLocalizedStringResource(key, out var value))
            {
                return key;
            }

            return value;
        }

        /// <summary>
        /// Tries to get localized string value by key.
        /// </summary>
        /// <param name="key">String resource dictionary key.</param>
        /// <param name="value">Localized value.</param>
        /// <returns>True if localized value was succesfully found. Otherwise, false.</returns>
        public static bool TryGetLocalizedStringResource(string key, out string? value)
        {
            // A null key fails with a null value, unlike other misses, which return the key.
            if (key == null)
            {
                value = null;
                return false;
            }

            // some applications will supply initial localization data in serivice instances (eg. resource loader instance) to speed up load process instad of application resources.
            if (_localizedTerms != null)
            {
                // Once preloaded terms exist, only they are searched, so a key present only in
                // application resources is not found.
                _localizedTerms.TryGetValue(key, out value);
            }
            else
            {
                var application = Application.Current;
                // With no running application, the key counts as found, so HasLocalization returns
                // true for every key.
                if (application == null) //case when in design-time
                {
                    value = key;
                    return true;
                }

                var val = Application.Current.Resources[key];
                // A resource that exists but is not a string is treated as missing.
                value = val as string;
            }

            if (value != null)
            {
                return true;
            }

            // On a miss, value is the key itself, so callers can use it directly despite the false
            // result.
            value = key;
            return false;
        }

        /// <summary>
        /// Recursively gets all string values from <see cref="ResourceDictionary"/>.
        /// </summary>
        /// <param name="resources">String resources.</param>
        /// <param name="allTerms">Flattened dictionary.</param>
        private static void ExtractStringResources(ResourceDictionary resources, ConcurrentDictionary<string, string> allTerms)
        {
            // Keys that are empty or not strings and non-string values are skipped.
            foreach (var dictionaryEntry in resources.OfType<DictionaryEntry>())
            {
                var key = dictionaryEntry.Key as string;
                var value = dictionaryEntry.Value as string;
                if (!string.IsNullOrEmpty(key) && value != null)
                {
                    // Merged dictionaries are walked after their parent, so a later or nested
                    // entry overwrites an earlier one with the same key.
                    allTerms.AddOrUpdate(key, value, (k, oldValue) => value);
                }
            }

            foreach (var inner in resources.MergedDictionaries)
            {
                ExtractStringResources(inner, allTerms);
            }
        }

        /// <summary>
        /// Dynamically gets all localization terms from most recent loaded language.
        /// </summary>
        /// <returns> All localized terms. </returns>
        public static Dictionary<string, string> GetAllTerms()
        {
            // An empty preloaded dictionary falls through to application resources, unlike
            // lookups, which use it regardless.
            if (_localizedTerms?.Count > 0)
            {
                return new Dictionary<string, string>(_localizedTerms);
            }

            try
            {
                var localeResources = Application.Current.Resources.MergedDictionaries
                    .Where(r =>
                    {
                        var source = r.Source?.OriginalString;
                        // "> 0" needs "Locale." after the first character, so a source starting
                        // with it is not matched.
                        return !string.IsNullOrEmpty(source) && source.IndexOf("Locale.", System.StringComparison.InvariantCultureIgnoreCase) > 0;
                    })
                    .ToList();

                var result = new ConcurrentDictionary<string, string>();
                foreach (var localeResource in localeResources)
                {
                    ExtractStringResources(localeResource, result);
                }

                // Returned as a fresh copy, so callers may change it freely.
                return new Dictionary<string, string>(result);
            }
            catch
            {
                // application resources are not available
                return new Dictionary<string, string>();
            }
        }

        /// <summary>
        /// Gets whether the locale has a localization for a given key.
        /// </summary>
        /// <param name="key">Localization key.</param>
        /// <returns>True if key exists in the Locale dictionary, false if not.</returns>
        public static bool HasLocalization(string key)
        {
            // Also true in design time, because every key then counts as found.
            return TryGetLocalizedStringResource(key, out _);
        }

        /// <summary>
        /// Gets a localized name of the software/brand, e.g. "Android Backup" -> "Резервна копія Android".
        /// </summary>
        /// <param name="key">Software brand name.</param>
        /// <returns>Localized software brand name.</returns>
        public static string GetLocalizedSoftwareName(string key)
        {
            // "Android Backup" is looked up as "Properties_SoftwareNames_Android Backup"; on a
            // miss the bare name is returned.
            if (!TryGetLocalizedStringResource($"{SoftwareResourcePrefix}{key}", out var value))
            {
                return key;
            }

            return value;
        }

        /// <summary>
        /// Gets a localized property term.
        /// </summary>
        /// <param name="key">Original properties term. E.g. "General".</param>
        /// <returns>Localized term.</returns>
        public static string GetLocalizedPropertiesTerm(this string key)
        {
            // The prefix is added here, so pass the plain term, for example "General"; on a miss
            // the plain term comes back, not the prefixed key.
            if (!TryGetLocalizedStringResource($"{PropertiesTermsPrefix}{key}", out var value))
            {
                return key;
            }

            return value;
        }

        /// <summary>
        /// Gets a localized value of a properties term; returns false if the required key doesn't exist in the dictionary.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static bool TryGetLocalizedPropertiesTerm(string key, out string value)
        {
            // On failure, value holds the prefixed key rather than the plain term.
            return TryGetLocalizedStringResource($"{PropertiesTermsPrefix}{key}", out value);
        }

        /// <summary>
        /// Gets a collection of <see cref="PropertyDescriptor"/> which are considered "browsable" based on success results of <see cref="IsBrowsable"/>.
        /// </summary>
        /// <param name="propertiesObj">Object to get properties from.</param>
        /// <returns>Browsable properties.</returns>
        public static IEnumerable<PropertyDescriptor> GetBrowsableProperties(object? propertiesObj)
        {
            // Use the ICustomTypeDescriptor's properties if the specified propertiesObj is ICustomTypeDescriptor.
            PropertyDescriptorCollection propertyDescriptorCollection;

            // A custom descriptor's own list is used, so a DynamicTypeDescriptor yields wrapped
            // properties with prefixed display names.
            if (propertiesObj is ICustomTypeDescriptor customTypeDescriptor)
            {
                propertyDescriptorCollection = customTypeDescriptor.GetProperties();
            }
            else
            {
                // A null argument throws here when enumeration starts, since this is an iterator.
                var type = propertiesObj.GetType();

                var metadataTypeAttribute = type.GetCustomAttributes(typeof(MetadataTypeAttribute), true).OfType<MetadataTypeAttribute>().FirstOrDefault();
                if (metadataTypeAttribute is { })
                {
                    // Properties are read from the metadata class, so descriptors describe that
                    // class rather than the object's own type.
                    type = metadataTypeAttribute.MetadataClassType;
                }

                propertyDescriptorCollection = TypeDescriptor.GetProperties(type);
            }

            foreach (PropertyDescriptor propertyDescriptor in propertyDescriptorCollection)
            {
                if (IsBrowsable(propertyDescriptor))
                {
                    yield return propertyDescriptor;
                }
            }
        }

        private static bool IsBrowsable(PropertyDescriptor propertyDescriptor)
        {
            if (!propertyDescriptor.IsBrowsable)
            {
                return false;
            }

            // Repeats the IsBrowsable check from the attribute list; both must allow the property.
            var browsableAttribute = propertyDescriptor.Attributes.OfType<BrowsableAttribute>().FirstOrDefault();
            return browsableAttribute == null || browsableAttribute.Browsable;
        }

        /// <summary>
        /// Gets a category name of the specified <see cref="PropertyDescriptor"/>. If no actual category found returns the most appropriate one.
        /// </summary>
        /// <param name="propertyDescriptor">Property descriptor.</param>
        /// <returns>Property category.</returns>
        public static string ExtractPropertyCategory(PropertyDescriptor propertyDescriptor)
        {
            string category = propertyDescriptor.Category;

            if (string.IsNullOrWhiteSpace(category))
            {
                // Reached only if Category is blank; the first CategoryAttribute is tried next.
                category = propertyDescriptor.Attributes.OfType<CategoryAttribute>().FirstOrDefault()?.Category;

                if (string.IsNullOrWhiteSpace(category))
                {
                    // Already prefixed, so it is returned as a full key like the other property
                    // terms.
                    category = GeneralCategoryKey;
                }
            }

            return category;
        }
    }
}
