/*
 * Splits header text into segments, caches the result per name, and flags which segments should be
 * looked up as resources. At type initialization the cache is seeded with every public static
 * string constant and readable static string property of MasterDetailsColumnKeys, flagged for
 * localization, and of NonLocalizableTerms, flagged not to be. Each of these is stored whole as
 * one segment, so those names are never split. Any other name is split on its first request into
 * runs of key characters and runs of other characters, and that split is kept for the life of the
 * process.
 */
using Fennetor.Ui.Localization.Helpers;
using EvidenceCenter.Ui.WPF.Localization;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Fennetor.Ui.Localization.Helpers
{
    public class PreprocessedNamesHelper
    {
        private static ConcurrentDictionary<string, IReadOnlyCollection<Tuple<string, bool>>> InitPreprocessedNames()
        {
            var dictionary = new ConcurrentDictionary<string, IReadOnlyCollection<Tuple<string, bool>>>();
            // Order matters here: TryAdd keeps the first entry, so a value found in both types
            // stays localizable.
            AddTypeFieldsToDictionary(dictionary, typeof(MasterDetailsColumnKeys), true);
            AddTypeFieldsToDictionary(dictionary, typeof(NonLocalizableTerms), false);
            return dictionary;
        }

        private static void AddTypeFieldsToDictionary(
             ConcurrentDictionary<string, IReadOnlyCollection<Tuple<string, bool>>> dictionary,
             IReflect type,
             bool localize
            )
        {
            var columnHeaders = type.GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(field => field.IsLiteral && field.FieldType == typeof(string))
                .Select(field => (string) field.GetValue(null));

            var propHeaders = type.GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(prop => prop.CanRead && prop.PropertyType == typeof(string))
                .Select(prop => (string) prop.GetMethod.Invoke(null, null));

            foreach (var columnHeader in propHeaders.Concat(columnHeaders))
            {
                dictionary.TryAdd(columnHeader, new[] { Tuple.Create(columnHeader, localize) });
            }
        }

        private static readonly ConcurrentDictionary<string, IReadOnlyCollection<Tuple<string, bool>>> _preprocessedNames = InitPreprocessedNames();

        public static IReadOnlyCollection<Tuple<string, bool>> GetOrAddPreprocessedName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            // ToList materializes the lazy split, so the cached value holds the HasLocalization
            // answers from the first request. Under concurrent first calls the factory may run
            // more than once, but only one result is stored.
            return _preprocessedNames.GetOrAdd(name, toSplit => SplitHeaderText(toSplit).ToList());
        }

        private static IEnumerable<Tuple<string, bool>> SplitHeaderText(string headerText)
        {
            if (string.IsNullOrEmpty(headerText)) yield break;

            var curStart = 0;
            var finishIndex = 0;
            // As a worked example, "Ab (C)" makes the loop emit "Ab", " (" and "C" at each change
            // of kind, and the final substring after the loop emits ")". A one-character text
            // skips the loop and is returned whole.
            var curIsLocalizable = ThisSymbolFromKey(headerText[0]);

            for (var i = 0; i < headerText.Length - 1; i++)
            {
                finishIndex++;
                var isLocalizableNext = ThisSymbolFromKey(headerText[i + 1]);
                if (curIsLocalizable != isLocalizableNext)
                {
                    var hleader = headerText.Substring(curStart, finishIndex - curStart);
                    // A key run is flagged only if a resource exists for it, so unknown words are
                    // shown as typed.
                    yield return Tuple.Create(hleader, curIsLocalizable && EvidenceCenter.Ui.WPF.Localization.LocalizationHelper.HasLocalization(hleader));
                    curIsLocalizable = isLocalizableNext;
                    curStart = finishIndex;
                }
            }

            var header = headerText.Substring(curStart, finishIndex - curStart + 1);
            yield return Tuple.Create(header, curIsLocalizable && EvidenceCenter.Ui.WPF.Localization.LocalizationHelper.HasLocalization(header));
        }

        /// <summary>
        /// Only ASCII letters, digits and underscore count as key characters, so accented letters
        /// or spaces end a run.
        /// </summary>
        private static bool ThisSymbolFromKey(char symbol)
        {
            return symbol >= 'a' && symbol <= 'z' ||
                   symbol >= 'A' && symbol <= 'Z' ||
                   symbol >= '0' && symbol <= '9' ||
                   symbol == '_';
        }
    }
}
