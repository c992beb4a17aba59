/*
 * Loads WPF resource dictionaries for the launcher's look and language. On the UI dispatcher it
 * adds a locale dictionary that matches the current UI culture, then the default colour preset's
 * dictionary, then the fonts/sizes and generic design dictionaries. Each dictionary is given as a
 * component path inside the resources or localisation assembly.
 */
using System;
using System.Linq;
using System.Windows;
using Fennetor.Localization.Helpers;
using Fennetor.Ui.Localization.Helpers;

namespace EvidenceCenter.Launcher.Helpers
{
    internal class CultureHelper
    {
        public const ColorPreset DefaultColorPreset = ColorPreset.Default;
        private const string ResourcesAssemblyPrefix = "Fennetor.Resources;component/";
        private const string LocaleAssemblyPrefix = "Fennetor.Localization.WPF;component/";

        /// <summary>
        /// sets the culture of the system and catches up the resources if language changed
        /// </summary>
        public static void SetCurrentResources()
        {
            // Dispatcher.Invoke runs the body synchronously on the UI thread, so a caller on a
            // worker thread blocks until every dictionary has been added.
            Application.Current.Dispatcher.Invoke(() =>
                {
                    SetCurrentCulture();
                    SetColorPreset(DefaultColorPreset);
                    LocalizationHelper.AddDictionary(GetFullPathForResourcesProject("Design/FontsMarginsAndSizes.xaml"));
                    LocalizationHelper.AddDictionary(GetFullPathForResourcesProject("Design/Generic.xaml"));
                });
        }
        public static void SetCurrentCulture()
        {
            var currentLangTag = System.Globalization.CultureInfo.CurrentUICulture.ToString();
            // The culture name, e.g. "de-DE", is matched case-insensitively against each language
            // tag; with no match the chosen name is null and nothing is loaded.
            var chosenLangName = AppLanguagesHelper.AppLanguages.FirstOrDefault(l => l.Tag.Equals(currentLangTag, StringComparison.InvariantCultureIgnoreCase))?.Id;

            if (string.IsNullOrWhiteSpace(chosenLangName))
            {
                return;
            }
            // English needs no extra dictionary, so only other matched languages load a Locale
            // file.
            if (!chosenLangName.Equals("English", StringComparison.InvariantCultureIgnoreCase))
            {
                LocalizationHelper.AddDictionary(GetLocaleXamlFullPath(currentLangTag));
            }
        }

        private static void SetColorPreset(ColorPreset preset)
        {
            // The active preset is recorded before its dictionary is added.
            ColorPresetsHelper.ActualPreset = preset;
            LocalizationHelper.AddDictionary(GetFullPathForResourcesProject(ResourceDictionaryHelper.GetAllPresetResources(preset)));
        }

        private static string GetFullPathForResourcesProject(string source)
        {
            return ResourcesAssemblyPrefix + source;
        }
        private static string GetLocaleXamlFullPath(string tag)
        {
            return LocaleAssemblyPrefix + $"/Locale.{tag}.xaml";
        }
    }
}
