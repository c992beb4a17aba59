using System.Collections.Generic;

namespace EvidenceCenter.Ui.Localization
{
    // Represents user friendly language name
    public class LanguageDisplayModel
    {
        // This is used in the application settings and mapped to the actual language
        public string Id { get; set; }

        // Got via System.Globalization.CultureInfo.CurrentCulture.NativeName
        public string DisplayName { get; set; }

        // Got via System.Globalization.CultureInfo.CurrentCulture.Name
        public string Tag { get; set; }

        // This may contains several indexes, because there are cultures like Portuguese(pt-BR, LocaleId=1046)
        // and Portuguese (pt-PT, LocaleId= 2070) which have the same tag = LanguageDisplayModel.Id = Portuguese
        // and both of them can be considered then as part of the Portuguese model
        public IReadOnlyCollection<int> LocaleIds { get; set; }

        /// <summary>
        /// Every entry in AppLanguagesHelper.AppLanguages sets this to true.
        /// </summary>
        public bool Available { get; set; }
    }
}
