/*
 * Builds a column header by joining the segments that PreprocessedNamesHelper yields. Each segment
 * flagged true is replaced with its resource string and the rest are copied as they are, so a null
 * or empty name gives an empty string.
 */
using Fennetor.Ui.Localization.Helpers;
using System;
using System.Linq;
using System.Text;

namespace Fennetor.Localization.Helpers
{
    public static class NamesHelper
    {
        public static string LocalizeColumnName(string columnName)
        {
            var header = new StringBuilder();
            foreach (var part in PreprocessedNamesHelper.GetOrAddPreprocessedName(columnName) ?? Enumerable.Empty<Tuple<string, bool>>())
            {
                header.Append(part.Item2 ? EvidenceCenter.Ui.WPF.Localization.LocalizationHelper.GetLocalizedStringResource(part.Item1) : part.Item1);
            }
            return header.ToString();
        }
    }
}
