/*
 * Maps the language name stored in settings to a culture, applies that culture process-wide, and
 * merges XAML resource dictionaries into the running WPF application. Names are resolved through a
 * dictionary built once from AppLanguagesHelper.AppLanguages, and any name not found there
 * resolves to the default en-US tag instead of failing.
 */
using Fennetor.Localization.Helpers;
using EvidenceCenter.Ui.Localization;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace Fennetor.Ui.Localization.Helpers
{
    public class LocalizationHelper
    {
        /// <summary>
        /// The dictionary is keyed by Id with the default ordinal comparer, so lookups are
        /// case-sensitive: "english" misses and falls back to en-US.
        /// </summary>
        public static IReadOnlyDictionary<string, LanguageDisplayModel> AppLanguageLocaleIdsMapping { get; } = AppLanguagesHelper.AppLanguages.ToDictionary(lang => lang.Id);

        public static CultureInfo GetCurrentCultureFromLanguageName(string languageFromSettings)
        {
            return new CultureInfo(GetCurrentCultureTagFromLanguageName(languageFromSettings));
        }

        public static string GetCurrentCultureTagFromLanguageName(string languageFromSettings)
        {
            if (!AppLanguageLocaleIdsMapping.TryGetValue(languageFromSettings, out var language))
            {
                return AppLanguagesHelper.DefaultLanguageTag;
            }

            return language.Tag;
        }

        public static void SetProgramCultureFromLanguageName(string languageFromSettings)
        {
            // For cases when settings file do not contain current version of language
            var cult = GetCurrentCultureFromLanguageName(languageFromSettings);
            // The Default* pair covers threads started afterwards and the Current* pair covers the
            // calling thread, so both end up using the chosen culture.
            CultureInfo.DefaultThreadCurrentCulture = cult;
            CultureInfo.DefaultThreadCurrentUICulture = cult;
            CultureInfo.CurrentCulture = cult;
            CultureInfo.CurrentUICulture = cult;
        }

        public static void AddDictionary(string xamlResourceFullPath)
        {
            var rd = CreateResourceDictionaryByFullPath(xamlResourceFullPath);
            // This needs a running WPF Application, and a dictionary merged later wins over
            // earlier ones for duplicate keys.
            Application.Current.Resources.MergedDictionaries.Add(rd);
        }

        private static ResourceDictionary CreateResourceDictionaryByFullPath(string xamlResourceFullPath)
        {
            return new ResourceDictionary
            {
                Source = CreateUri(xamlResourceFullPath)
            };
        }

        private static Uri CreateUri(string fullPath)
        {
            return new Uri(fullPath, UriKind.RelativeOrAbsolute);
        }
    }
}
