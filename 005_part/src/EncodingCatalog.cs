/*
 * Maps text encodings to display names for a fixed catalog of code pages, plus a "default" choice
 * backed by Encoding.Default. The catalog pairs each code page with a literal or localized name
 * and is rebuilt on every access. Lookups by name are case-insensitive and fall back to the
 * default encoding. Lookups by encoding match on code page and fall back to the localized default
 * label. The configured encoding is the name stored in the analysis settings, resolved through the
 * same name lookup, and the selection list puts the default entry first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public static class EncodingCatalog
{
    private struct EncodingEntry
    {
        private readonly int _codepage;

        private readonly string name;

        public int Codepage
        {
            get
            {
                return _codepage;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// A null name is stored as empty, so the name comparisons in the lookups below never meet
        /// a null Name.
        /// </summary>
        public EncodingEntry(int codepage, string name)
        {
            _codepage = codepage;
            this.name = name ?? string.Empty;
        }
    }

    /// <summary>
    /// Builds a new array on each read, so localized names reflect the current locale at the moment
    /// of lookup.
    /// </summary>
    private static EncodingEntry[] All => new EncodingEntry[16]
    {
        new EncodingEntry(Encoding.UTF8.CodePage, "UTF8"),
        new EncodingEntry(Encoding.Unicode.CodePage, "Unicode"),
        new EncodingEntry(1251, EvidenceCenter.Ui.WPF.Localization.Locale.MenuItems.EncodingCyrillic),
        new EncodingEntry(1252, EvidenceCenter.Ui.WPF.Localization.Locale.MenuItems.EncodingUSANSI),
        new EncodingEntry(10000, "Mac Roman"),
        new EncodingEntry(1250, EvidenceCenter.Ui.WPF.Localization.Locale.MenuItems.EncodingCentralEuropean),
        new EncodingEntry(949, EvidenceCenter.Ui.WPF.Localization.Locale.MenuItems.EncodingKorean),
        new EncodingEntry(936, EvidenceCenter.Ui.WPF.Localization.Locale.MenuItems.EncodingChineseSimplified),
        new EncodingEntry(874, EvidenceCenter.Ui.WPF.Localization.Locale.MenuItems.EncodingThai),
        new EncodingEntry(932, EvidenceCenter.Ui.WPF.Localization.Locale.MenuItems.EncodingJapan),
        new EncodingEntry(1253, EvidenceCenter.Ui.WPF.Localization.Locale.MenuItems.EncodingGreek),
        new EncodingEntry(1254, EvidenceCenter.Ui.WPF.Localization.Locale.MenuItems.EncodingTurkish),
        new EncodingEntry(1255, EvidenceCenter.Ui.WPF.Localization.Locale.MenuItems.EncodingHebrew),
        new EncodingEntry(1256, EvidenceCenter.Ui.WPF.Localization.Locale.MenuItems.EncodingArabic),
        new EncodingEntry(1257, EvidenceCenter.Ui.WPF.Localization.Locale.MenuItems.EncodingBaltic),
        new EncodingEntry(1258, EvidenceCenter.Ui.WPF.Localization.Locale.MenuItems.EncodingVietnamese)
    };

    private static Encoding DefaultEncoding
    {
        get
        {
            return Encoding.Default;
        }
    }

    public static int GetDefaultCodePage() => DefaultEncoding.CodePage;

    private static string DefaultEncodingStr => EvidenceCenter.Ui.WPF.Localization.Locale.PropertiesTerms.Default;

    public static Encoding GetConfiguredEncoding()
    {
        string name = AppServices.AnalysisSettings.DefaultEncodingStr;
        // An empty setting, or one equal to the localized default label, means the system default
        // rather than a catalog entry.
        if (string.IsNullOrEmpty(name) || DefaultEncodingStr.Equals(name))
        {
            return DefaultEncoding;
        }

        return FindEncodingByName(name);
    }

    public static Encoding FindEncodingByName(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return DefaultEncoding;
        }

        EncodingEntry[] all = All;
        // The first entry whose name matches wins; an unknown name falls through to the default
        // encoding.
        foreach (EncodingEntry encodingEntry in all)
        {
            if (encodingEntry.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase))
            {
                // Encoding.GetEncoding throws if the code page is not available on the running
                // platform.
                return Encoding.GetEncoding(encodingEntry.Codepage);
            }
        }

        return DefaultEncoding;
    }

    public static IEnumerable<KeyValuePair<Encoding, string>> GetEncodingList(bool onlyWhereByteToChar)
    {
        // The leading entry always carries the default label. When the flag is true it is paired
        // with the system default, otherwise with the configured encoding. ToList resolves all 17
        // encodings immediately.
        Encoding defEnc = onlyWhereByteToChar ? DefaultEncoding : GetConfiguredEncoding();
        return new[]
        {
            new KeyValuePair<Encoding, string>(defEnc, DefaultEncodingStr)
        }.Concat(from e in All
                 select new KeyValuePair<Encoding, string>(Encoding.GetEncoding(e.Codepage), e.Name)).ToList();
    }

    public static string GetEncodingName(Encoding encoding)
    {
        if (encoding == null)
        {
            return DefaultEncodingStr;
        }

        EncodingEntry[] all = All;
        for (int i = 0; i < all.Length; i++)
        {
            EncodingEntry encodingEntry = all[i];
            // Skips any entry whose localized name equals the default label, so that label is
            // never returned for a catalog code page.
            if (encodingEntry.Name == DefaultEncodingStr)
            {
                continue;
            }

            // Matches on code page only. For example, Encoding.UTF8 (65001) returns "UTF8", and a
            // system default of 1252 returns the 1252 entry's name, not the default label.
            if (encodingEntry.Codepage == encoding.CodePage)
            {
                return encodingEntry.Name;
            }
        }

        return DefaultEncodingStr;
    }
}
