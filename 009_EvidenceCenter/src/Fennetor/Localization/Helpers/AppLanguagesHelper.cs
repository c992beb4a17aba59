/*
 * Holds the fixed catalogue of ten languages the program offers, plus the English defaults used
 * when a stored language name is unknown. LocalizationHelper turns AppLanguages into a dictionary
 * keyed by Id, so each Id is the string kept in settings and must be unique across entries, or
 * building that dictionary throws during type initialization. The Tag of the chosen entry is what
 * becomes the CultureInfo.
 */
using EvidenceCenter.Ui.Localization;
using System.Collections.Generic;

namespace Fennetor.Localization.Helpers
{
    public static class AppLanguagesHelper
    {
        /// <summary>
        /// This one value serves as both the Id and the DisplayName of the English entry.
        /// </summary>
        public const string DefaultLanguageId = "English";

        /// <summary>
        /// LocalizationHelper returns this tag for any language name that matches no Id, so unknown
        /// or outdated settings fall back to this culture.
        /// </summary>
        public const string DefaultLanguageTag = "en-US";

        /// <summary>
        /// Portuguese lists two locale ids but has only one Tag, so choosing it always sets the
        /// culture to pt-BR. Every entry is marked Available.
        /// </summary>
        public static IReadOnlyCollection<LanguageDisplayModel> AppLanguages { get; }
            = new[]
            {
                new LanguageDisplayModel { Id = DefaultLanguageId, DisplayName = DefaultLanguageId, Tag = DefaultLanguageTag, LocaleIds = new[] { 1033 }, Available = true },
                new LanguageDisplayModel { Id = "Czech", DisplayName = "Čeština", Tag = "cs-CZ", LocaleIds = new[] { 1029 }, Available = true },
                new LanguageDisplayModel { Id = "Turkish", DisplayName = "Türkçe", Tag = "tr-TR", LocaleIds = new[] { 1055 }, Available = true },

                // Portuguese (pt-BR, LocaleId=1046) and Portuguese (pt-PT, LocaleId= 2070) have the same tag = LanguageDisplayModel.Id = Portuguese so both of them should be considered then as part of the Portuguese model
                new LanguageDisplayModel { Id = "Portuguese", DisplayName = "Português", Tag = "pt-BR", LocaleIds = new[] { 1046, 2070 }, Available = true },

                new LanguageDisplayModel { Id = "Spanish", DisplayName = "Español", Tag = "es-ES", LocaleIds = new[] { 1034 }, Available = true },
                new LanguageDisplayModel { Id = "Japanese", DisplayName = "日本語", Tag = "ja-JP", LocaleIds = new[] { 1041 }, Available = true },
                new LanguageDisplayModel { Id = "Polish", DisplayName = "Polskie", Tag = "pl-PL", LocaleIds = new[] { 1045 }, Available = true },
                new LanguageDisplayModel { Id = "Hungarian", DisplayName = "Magyar", Tag = "hu-HU", LocaleIds = new[] { 1038 }, Available = true },
                new LanguageDisplayModel { Id = "Greek", DisplayName = "Ελληνικά", Tag = "el-GR", LocaleIds = new[] { 1032 }, Available = true },
                new LanguageDisplayModel { Id = "Russian", DisplayName = "Русский", Tag = "ru-RU", LocaleIds = new[] { 1049 }, Available = true },
            };
    }
}
