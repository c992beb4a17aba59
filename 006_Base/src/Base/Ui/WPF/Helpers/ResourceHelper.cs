using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using EvidenceCenter.Ui.Helpers;
using Fennetor.Core.Logging;
using ExceptionHelper = Fennetor.Core.Logging.ExceptionHelper;
using LocalizationHelperUi = Fennetor.Ui.Localization.Helpers.LocalizationHelper;
using ResourceHelperUi = Fennetor.Ui.Localization.Helpers.ResourceDictionaryHelper;
using Fennetor.IO;
using Fennetor.Ui.Localization.Helpers;

namespace Base.Ui.WPF.Helpers
{
    /// <summary>
    /// Contains methods and fields for work with themes and theme resource dictionaries
    /// </summary>
    public static class ResourceHelper
    {
        #region private fields - Aero generic - const

        /// <summary>
        /// Default generic resource file path
        /// </summary>
        private const string GenericPath = "Design/Generic.xaml";

        /// <summary>
        /// Sizes and fonts default resource file path
        /// </summary>
        private const string SizesPath = "Design/FontsMarginsAndSizes.xaml";

        #endregion

        #region Properties - Aero generic - prop

        /// <summary>
        /// Default color preset
        /// </summary>
        public const ColorPreset DefaultColorPreset = ColorPreset.Default;

        /// <summary>
        /// Gets or sets current loaded color theme
        /// </summary>
        public static ColorPreset ActualPreset
        {
            get
            {
                return _actualPreset;
            }

            set
            {
                _actualPreset = value;
            }
        }

        #endregion

        #region Public methods - Aero generic - public

        private static ColorPreset _actualPreset;
		#endregion

        #region private fields - Init resource - private const

        private const string ResourcesAssemblyPrefix = @"Fennetor.Resources;component/";
        private const string LocaleAssemblyPrefix = @"Fennetor.Localization.WPF;component/";
        #endregion

        #region private properties - Init resource - prop

        /// <summary>
        /// Gets the logger instance
        /// </summary>
        private static IBasicLogger AppLogger
        {
            get
            {
                // The logger is fetched from App on every access, so it is not cached here.
                return App.GetLogger();
            }
        }

        /// <summary>
        /// Gets the dictionary collection assigned to the current application instance
        /// </summary>
        private static Collection<ResourceDictionary> AppResources
        {
            get
            {
                // This requires Application.Current to be non-null, so it must only be called once
                // the WPF application exists.
                return Application.Current.Resources.MergedDictionaries;
            }
        }

        #endregion

        #region Properties - Init resource - prop

        /// <summary>
        /// Gets the default icon resource dictionary instance
        /// </summary>
      
        private static ResourceDictionary _iconResources;
     
		    public static ResourceDictionary IconResources
        {
            get
            {
                return _iconResources;
            }

            private set
            {
				_iconResources = value;
            }
        }

		#endregion

		#region Public methods - Init resource - public

		/// <summary>
		/// Добавить Aero
		/// </summary>
		private static void AddAeroForced()
		{
			// The assembly-qualified Aero theme is merged first, so every later dictionary can
			// override its styles.
			AddDictionary("/PresentationFramework.Aero;V3.0.0.0;31bf3856ad364e35;component/themes/aero.normalcolor.xaml");
		}

		/// <summary>
		/// Инициализация ресурсов в соответствии с селектом
		/// </summary>
		/// <param name="selectedTheme">Тема оформления</param>
		public static void InitializeResourceFiles(ColorPreset selectedTheme)
		{
			// The merge order sets precedence, since later dictionaries override earlier keys. The
			// order is Aero base, then colors, then sizes, then generic styles from Resources,
			// Base.Ui.WPF and the current app.
			AddAeroForced();

			// The preset is stored before the color dictionary is merged, so ActualPreset holds
			// the requested value even if loading fails.
			ActualPreset = selectedTheme;
			SetColorPreset(ActualPreset);

			// Добавляем определения размеров шрифтов
			AddDictionary(GetFullPathForResourcesProject(SizesPath));

			// IconResources keeps a reference to the Resources Generic dictionary. The app's own
			// Generic dictionary and extension icons are then nested inside it.
			IconResources = AddDictionary(ResourceHelper.GetFullPathForResourcesProject(GenericPath));
			AddDictionary(GetFullPathForBaseWpfProject(GenericPath));

			var currentMerged = AddDictionary(GetFullPathForCurrentApplicationUiProject(GenericPath));

			// The app dictionary now sits both in the application's merged list and inside
			// IconResources.
			IconResources.MergedDictionaries.Add(currentMerged);
             //Theme related resources of specific application defined in attached assemblies
            IcoAndImageResources.LoadExtensionsIcons(IconResources);

			//Add locale to merge resourses or change existing
			AddIfNotExistDictionary(GetDefaultLocaleXamlFullpath());
			// The same tag is passed as previous and new, so UpdateLocalizationResourceStack only
			// adds the locale file if it is missing. Nothing is replaced at startup.
			var tag = LocalizationHelperUi.GetCurrentCultureTagFromLanguageName(App.Settings.Language);
			SetCurrentCulture(tag, tag);
		}

        #endregion

        #region Public methods - sizes

        /// <summary>
        /// Adding Ui project sizes from Theme specific folder in Ui project
        /// </summary>
        public static void AddCurrentUiProjectSizesResources()
        {
            // This is appended after everything already merged, so its keys override the default
            // sizes.
            AddDictionary(GetFullPathForCurrentApplicationUiProject(SizesPath));
        }

        #endregion

        #region Public methods - - Init resource - public

        /// <summary>
        /// Set color preset (theme)
        /// </summary>
        /// <param name="preset">The preset value</param>
        public static void SetColorPreset(ColorPreset preset)
        {
            // Adding color preset
            ColorPresetsHelper.ActualPreset = preset;
            // Each call appends another preset dictionary without removing earlier ones. The
            // latest preset takes precedence through merge order.
            AddDictionary(GetFullPathForResourcesProject(ResourceHelperUi.GetAllPresetResources(preset)));
            AppLogger.Trace("Color preset {0} is set", preset.ToString());
        }

		#endregion

		#region private methods - Init resource - private

		/// <summary>
		/// Is resource file present on disk
		/// </summary>
		/// <param name="fullPath"> full file path </param>
		/// <returns> indicates if file found</returns>
		private static bool IsResourceFilePresent(string fullPath)
        {
            return File.Exists(fullPath);
        }

        /// <summary>
        /// Create an URI from a full relative or absolute path
        /// </summary>
        /// <param name="fullPath"> Full relative or absolute path of the resource dictionary file</param>
        /// <returns> the resulting URI instance</returns>
        private static Uri CreateUri(string fullPath)
        {
            return new Uri(fullPath, UriKind.RelativeOrAbsolute);
        }

		/// <summary>
		/// Возвращает абсолютный путь к дефолтному файлу локализации
		/// </summary>
		/// <returns>Путь к дефолтному файлу локализации</returns>
		private static string GetDefaultLocaleXamlFullpath()
        {
            // This is the base localization layer. Language-specific dictionaries are merged after
            // it and override only the keys they define.
            return @"Fennetor.Localization.WPF;component//Locale.xaml";
        }

		/// <summary>
		/// Возвращает абсолютный путь к файлу локализации
		/// </summary>
		/// <param name="tag">Имя файла локализации</param>
		/// <returns>Абсолютный путь к файлу локализации</returns>
		private static string GetLocaleXamlFullpath(string tag)
        {
            // en-US maps to the base Locale.xaml. Any other tag maps to a suffixed file, for
            // example "de-DE" gives Locale.de-DE.xaml.
            if (tag == "en-US")
            {
                return GetDefaultLocaleXamlFullpath();
            }

            // Paths must match the string stored in Source.OriginalString exactly, because
            // CheckIfExist compares them with ordinal equality.
            return @"Fennetor.Localization.WPF;component//Locale." + tag + ".xaml";
        }

		/// <summary>
		/// Установка текущей локали
		/// </summary>
		/// <param name="languageTag">Имя файла локализации</param>
		private static void ChangeThreadLocaleAndStorePropertiesIfRequired(string languageTag)
        {
            // When the requested culture already equals the default thread culture, the program
            // culture is left unchanged.
            if (Equals(new CultureInfo(languageTag), CultureInfo.DefaultThreadCurrentCulture))
            {
                return;
            }

            // The culture is taken from App.Settings.Language, not from languageTag, so the
            // settings value must already hold the new language before this runs.
            LocalizationHelperUi.SetProgramCultureFromLanguageName(App.Settings.Language);
        }

        /// <summary>
        /// Set culture info depend on tag
        /// </summary>
        /// <param name="previousLanguageTag"> Previos language tag for remove from original dictionary </param>
        /// <param name="languageTag"> Language tag </param>
        public static void SetCurrentCulture(string previousLanguageTag, string languageTag)
        {
            // A null or empty tag is ignored, with no change to culture or dictionaries.
            if (string.IsNullOrEmpty(languageTag))
            {
                return;
            }

            // Failures are logged by SafeLoggedHandler and are not raised to the caller. A failed
            // switch leaves the previous dictionaries in place.
            ExceptionHelper.SafeLoggedHandler(AppLogger, () =>
            {
                ChangeThreadLocaleAndStorePropertiesIfRequired(languageTag);
                UpdateLocalizationResourceStack(GetLocaleXamlFullpath(previousLanguageTag), GetLocaleXamlFullpath(languageTag));
                AppLogger.Trace("Set current culture = {0}/{1}",
                                CultureInfo.DefaultThreadCurrentCulture.EnglishName,
                                     CultureInfo.DefaultThreadCurrentCulture.EnglishName);
            }
            );
        }

        /// <summary>
        /// Create resource dctionary by uri
        /// </summary>
        /// <param name="xamlResourceFullpath"> Path to resource </param>
        /// <returns> Return readed resource dictionary </returns>
        private static ResourceDictionary CreateResourceDictionaryByFullpath(string xamlResourceFullpath)
        {
            // On a load failure, an empty ResourceDictionary is returned instead of null, so
            // callers always receive a dictionary that can be added.
            return ExceptionHelper.SafeLoggedHandler(AppLogger, () => new ResourceDictionary { Source = CreateUri(xamlResourceFullpath) }, new ResourceDictionary());
        }

        /// <summary>
        /// Add resource to Resources collection
        /// </summary>
        /// <param name="xamlResourceFullpath"> relative path to specified resource assembly</param>
        private static ResourceDictionary AddDictionary(string xamlResourceFullpath)
        {
            // Every call appends a new entry, even for a path already merged. Use
            // AddIfNotExistDictionary to avoid duplicates.
            var resources = CreateResourceDictionaryByFullpath(xamlResourceFullpath);
            AppResources.Add(resources);
            return resources;
        }

        /// <summary>
        /// Returns the URI of the default sizes and fonts resource file
        /// </summary>
        /// <returns> the sizes resource URI </returns>
        public static Uri GetSizesUri()
        {
            return CreateUri(GetFullPathForResourcesProject(SizesPath));
        }

        /// <summary>
        /// Добавляет словарь, если нет в ресурсах
        /// </summary>
        /// <param name="xamlResourceFullpath">Полный путь расположения xaml</param>
        private static void AddIfNotExistDictionary(string xamlResourceFullpath)
        {
            if (CheckIfExist(xamlResourceFullpath))
            {
                return;
            }

            AddDictionary(xamlResourceFullpath);
        }

        /// <summary>
        /// Вернуть путь к ресурсу для проекта Base.Ui.WPF.
        /// </summary>
        /// <param name="source">имя файла</param>
        /// <returns>Полный путь к ресурсу</returns>
        private static string GetFullPathForBaseWpfProject(string source)
        {
            return ResourceInitializerBase.BaseWpfProjectPrefix + source;
        }

        /// <summary>
        /// Вернуть путь к ресурсу для текущего проекта приложения
        /// </summary>
        /// <param name="source">имя файла</param>
        /// <returns>Полный путь к ресурсу</returns>
        private static string GetFullPathForCurrentApplicationUiProject(string source)
        {
            return ResourceInitializerBase.CurrentApplicationUiProjectPrefix + source;
        }

        /// <summary>
        /// Вернуть путь к ресурсу в Resources-проекте EvidenceCenter
        /// </summary>
        /// <param name="source">имя файла</param>
        /// <returns>Полный путь к ресурсу</returns>
        private static string GetFullPathForResourcesProject(string source)
        {
            return ResourcesAssemblyPrefix + source;
        }

        /// <summary>
        /// Проверяет, есть ли в ресурсах словарь
        /// </summary>
        /// <param name="xamlResourceFullpath">Полный путь расположения xaml</param>
        /// <returns>Есть ли словарь в ресурсах</returns>
        private static bool CheckIfExist(string xamlResourceFullpath)
        {
            // This is a discard that receives the index, which this overload does not need.
            int _;

            return CheckIfExist(xamlResourceFullpath, out _);
        }

        /// <summary>
        /// Проверяет, есть ли в ресурсах словарь
        /// </summary>
        /// <param name="xamlResourceFullpath">Полный путь расположения xaml</param>
        /// <param name="index">Отдает индекс для работы со словарем</param>
        /// <returns>Есть ли словарь в ресурсах</returns>
        private static bool CheckIfExist(string xamlResourceFullpath, out int index)
        {
            // Entries are matched by the original source string, so the same file written with a
            // different path is not found. Dictionaries with no Source never match.
            index = AppResources.IndexOf(
                rd => xamlResourceFullpath == rd?.Source?.OriginalString);
            return index != -1;
        }

        /// <summary>
        /// Изменяет ресурс в стеке
        /// </summary>
        /// <param name="originalXamlFullpath">Полный путь расположения заменяемого anchor-файла</param>
        /// <param name="replaceXamlFullpath">Полный путь расположения анкера, которым заменяем</param>
        private static void UpdateLocalizationResourceStack(string originalXamlFullpath, string replaceXamlFullpath)
        {
            int index;
            string defaultXamlFullpath = GetDefaultLocaleXamlFullpath();

            // Three cases fall back to adding the target only if absent: the old tag resolves to
            // the base dictionary, which stays loaded as the fallback layer; old and new paths
            // match ignoring case; or the old dictionary is not in the merged list. In each case
            // there is nothing to replace, so the new one is appended at the end.
            if (defaultXamlFullpath == originalXamlFullpath
                || string.Equals(originalXamlFullpath, replaceXamlFullpath, StringComparison.InvariantCultureIgnoreCase)
                || !CheckIfExist(originalXamlFullpath, out index))
            {
                AddIfNotExistDictionary(replaceXamlFullpath);
                return;
            }

            // Switching back to the base language only drops the overlay. The base dictionary is
            // already merged, so adding it again would duplicate it.
            if (defaultXamlFullpath == replaceXamlFullpath)
            {
                AppResources.RemoveAt(index);
                return;
            }

            // The replacement goes into the same index as the old dictionary, so its place in
            // lookup order is kept. Later merged dictionaries win on key clashes.
            ResourceDictionary newResource = CreateResourceDictionaryByFullpath(replaceXamlFullpath);
            if (newResource != null)
            {
                AppResources[index] = newResource;
            }
            else
            {
                AppResources.RemoveAt(index);
            }
        }
        #endregion
    }
}
