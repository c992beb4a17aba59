/*
 * Holds which predefined regex searches are enabled and whether searching is on, and supports
 * protobuf-net and binary serialization. Default() enables the eleven searches that the shared
 * RegexSearchesDictionary groups by category. FilterSearches keeps only the enabled searches
 * present in that dictionary. Before filtering, the dictionary is extended once per process with
 * extra private-info searches picked by the first language passed. The static flag and dictionary
 * are shared by all instances, and the first FilterSearches call decides their state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace Fennetor.Core.Analyzers
{
    /// <summary>
    /// ProtoMember numbers 1 and 2 identify the fields in stored protobuf data, so they must stay
    /// unchanged when members are added.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public sealed class SearchSettings
    {
        /// <summary>
        /// The field, not the property, is the protobuf member; the parameterless constructor
        /// leaves it null until it is set or first read.
        /// </summary>
        [ProtoMember(1, Name = @"EnabledRegexSearches")]
        private HashSet<PredefinedSearchEnum> enabledRegexSearches;
        public HashSet<PredefinedSearchEnum> EnabledRegexSearches
        {
            // Reading never yields null: a null field is replaced by a new empty set, so assigning
            // null just resets the set to empty on the next read.
            get => enabledRegexSearches ?? (enabledRegexSearches = new HashSet<PredefinedSearchEnum>());
            set => enabledRegexSearches = value;
        }
        [ProtoMember(2, Name = @"IsEnabled")]
        public bool IsEnabled { get; set; }

        public SearchSettings() { }

        /// <summary>
        /// Each call returns a new instance with IsEnabled true. Its eleven searches are exactly
        /// the base contents of RegexSearchesDictionary (two payment, three URL, two private-info,
        /// two geolocation and two other), so FilterSearches removes none of them.
        /// </summary>
        public static SearchSettings Default()
        {
            return new SearchSettings
                       {
                           EnabledRegexSearches = new HashSet<PredefinedSearchEnum>
                                                      {
                                                          // Payment Info
                                                          PredefinedSearchEnum.CreditCard,
                                                          // Private Info
                                                          PredefinedSearchEnum.Email,
                                                          // Url
                                                          PredefinedSearchEnum.Url,
                                                          // Private Info
                                                          PredefinedSearchEnum.PhoneNumber,
                                                          // Geolocation
                                                          PredefinedSearchEnum.PostalCode,
                                                          // Other
                                                          PredefinedSearchEnum.MacAddress,
                                                          // Geolocation
                                                          PredefinedSearchEnum.IpAddress,
                                                          // Other
                                                          PredefinedSearchEnum.Filepath,
                                                          // Url
                                                          PredefinedSearchEnum.VideoLink,
                                                          // Payment Info
                                                          PredefinedSearchEnum.BitcoinAddress,
                                                          // Url
                                                          PredefinedSearchEnum.SearchEnginesResults
                                                      },
                           IsEnabled = true
                       };
        }

        /// <summary>
        /// Throws on null. The set is kept by reference, so the caller's set and this object's
        /// change together, including when FilterSearches trims it.
        /// </summary>
        public SearchSettings(HashSet<PredefinedSearchEnum> enabledRegexSearches, bool isEnabled)
        {
            if (enabledRegexSearches == null)
                throw new ArgumentNullException(nameof(enabledRegexSearches));
            
            EnabledRegexSearches = enabledRegexSearches;
            IsEnabled = isEnabled;
        }

        /// <summary>
        /// Works in place, calling ComplementRegexSearchesDictionary first so locale searches exist
        /// before the intersection. Example: with enabled {CreditCard, RuPassport}, if the first
        /// call passes "Russian", RuPassport joins PrivateInfo and both stay; if it passes
        /// "English", RuPassport is in no category and is removed.
        /// </summary>
        public void FilterSearches(string language)
        {
            ComplementRegexSearchesDictionary(language);
            EnabledRegexSearches.IntersectWith(RegexSearchesDictionary.Values.SelectMany(x => x));
        }

        /// <summary>
        /// readonly fixes only the reference: the sets inside are mutable, shared by every
        /// instance, and extended by ComplementRegexSearchesDictionary.
        /// </summary>
        public static readonly Dictionary<RegexSearchTypeEnum, ISet<PredefinedSearchEnum>> RegexSearchesDictionary =
            new Dictionary<RegexSearchTypeEnum, ISet<PredefinedSearchEnum>>
                {
                    {
                        RegexSearchTypeEnum.Payment,
                        new HashSet<PredefinedSearchEnum>
                            {
                                PredefinedSearchEnum.CreditCard,
                                PredefinedSearchEnum.BitcoinAddress
                            }
                    },
                    {
                        RegexSearchTypeEnum.Url,
                        new HashSet<PredefinedSearchEnum>
                            {
                                PredefinedSearchEnum.Url,
                                PredefinedSearchEnum.VideoLink,
                                PredefinedSearchEnum.SearchEnginesResults,
                            }
                    },
                    {
                        RegexSearchTypeEnum.PrivateInfo,
                        new HashSet<PredefinedSearchEnum>
                            {
                                PredefinedSearchEnum.Email,
                                PredefinedSearchEnum.PhoneNumber
                            }
                    },
                    {
                        RegexSearchTypeEnum.Geolocation,
                        new HashSet<PredefinedSearchEnum>
                            {
                                PredefinedSearchEnum.PostalCode,
                                PredefinedSearchEnum.IpAddress
                            }
                    },
                    {
                        RegexSearchTypeEnum.Other,
                        new HashSet<PredefinedSearchEnum>
                            {
                                PredefinedSearchEnum.MacAddress,
                                PredefinedSearchEnum.Filepath
                            }
                    }
                };

        /// <summary>
        /// Merged into PrivateInfo when the first language seen is "Russian".
        /// </summary>
        private static readonly Dictionary<RegexSearchTypeEnum, ISet<PredefinedSearchEnum>> RussianSearchesDictionary =
            new Dictionary<RegexSearchTypeEnum, ISet<PredefinedSearchEnum>>
                {
                    {
                        RegexSearchTypeEnum.PrivateInfo,
                        new HashSet<PredefinedSearchEnum>
                            {
                                PredefinedSearchEnum.RuSnils,
                                PredefinedSearchEnum.RuPassport,
                                PredefinedSearchEnum.RuTaxpayerId
                            }
                    },
                };

        /// <summary>
        /// Merged into PrivateInfo when the first language seen is "English".
        /// </summary>
        private static readonly Dictionary<RegexSearchTypeEnum, ISet<PredefinedSearchEnum>> UsaSearchesDictionary =
            new Dictionary<RegexSearchTypeEnum, ISet<PredefinedSearchEnum>>
                {
                    {
                        RegexSearchTypeEnum.PrivateInfo,
                        new HashSet<PredefinedSearchEnum>
                            {
                                PredefinedSearchEnum.USASocialSecurityNumber
                            }
                    },
                };

        /// <summary>
        /// One-shot guard for the whole process. It is set before the language is checked, so a
        /// first call with any other language, such as "German" or null, leaves the dictionary at
        /// its base contents for good. A later "Russian" call then returns at once.
        /// </summary>
        private static bool _complemented = false;

        private static void ComplementRegexSearchesDictionary(string language)
        {
            if (_complemented) return;
            _complemented = true;
            
            Dictionary<RegexSearchTypeEnum, ISet<PredefinedSearchEnum>> localSearches;
            // Matching is exact and case-sensitive, so "english" or a null language falls to
            // default.
            switch (language)
            {
                case "English":
                    localSearches = UsaSearchesDictionary;
                    break;
                case "Russian":
                    localSearches = RussianSearchesDictionary;
                    break;
                default:
                    return;
            }
            
            foreach (var localSearch in localSearches)
            {
                // Each key of the local dictionary must already exist in RegexSearchesDictionary,
                // or the indexer throws KeyNotFoundException; UnionWith skips searches already
                // present.
                RegexSearchesDictionary[localSearch.Key].UnionWith(localSearch.Value);
            }
        }
    }
}
