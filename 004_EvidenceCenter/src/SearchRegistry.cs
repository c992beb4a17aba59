/*
 * Holds one shared instance, built in the static constructor, that maps each PredefinedSearchEnum
 * to a search object registered under its own Preset() value. GetProvider looks a type up in that
 * map, and GetAllProviders returns the map's values, copied to a list on first call and reused
 * after. SupportedTypes is a separate fixed set filled after the instance exists and is not
 * derived from the registered objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public sealed class SearchRegistry
{
    private static List<IPredefinedSearch> allProviders;

    private readonly Dictionary<PredefinedSearchEnum, IPredefinedSearch> providers;

    private static readonly SearchRegistry instance;

    public static readonly HashSet<PredefinedSearchEnum> SupportedTypes;

    [NonSerialized]
    internal string registryLabel;

    [System.Runtime.CompilerServices.SpecialName]
    public static IEnumerable<IPredefinedSearch> GetAllProviders()
    {
        // The list is a snapshot taken on first use; it is built only from the map filled in the
        // constructor, which nothing here changes later.
        if (SearchRegistry.allProviders == null)
        {
            SearchRegistry.allProviders = instance.providers.Values.ToList();
        }

        return SearchRegistry.allProviders;
    }

    public static IPredefinedSearch GetProvider(PredefinedSearchEnum type)
    {
        // Returns null, not an exception, for a type with no registered search.
        if (!instance.providers.TryGetValue(type, out var value))
        {
            return null;
        }

        return value;
    }

    /// <summary>
    /// Registration order matters only for duplicates: if two objects report the same Preset(), the
    /// later one replaces the earlier in the map.
    /// </summary>
    private SearchRegistry()
    {
        providers = new Dictionary<PredefinedSearchEnum, IPredefinedSearch>();
        Register(new CreditCardSearch());
        Register(new EmailSearch());
        Register(new UrlNormalizer());
        Register(new UsaSsnValidator());
        Register(new PhoneNumbersSearch());
        Register(new PostalCodeSearch());
        Register(new MacAddressesSearch());
        Register(new IpAddressesSearch());
        Register(new WindowsFullPathsSearch());
        Register(new VideoLinksSearch());
        Register(new HumanNamesSearch());
        Register(new PredefinedSearchBuilder16());
        Register(new SearchEngineResultsFilter());
        Register(new PredefinedSearchBuilder18());
        Register(new PredefinedSearchBuilder19());
        Register(new TimeWordsSearch());
        Register(new LocationWordsSearch());
        Register(new PredefinedSearchBuilder22());
        Register(new PredefinedSearchBuilder23());
        Register(new PredefinedSearchBuilder24());
        Register(new PredefinedSearchBuilder25());
        Register(new PredefinedSearchBuilder26());
        Register(new PredefinedSearchBuilder27());
        Register(new PredefinedSearchBuilder28());
        Register(new PredefinedSearchBuilder29());
        Register(new SteganographySearch());
        Register(new BitcoinSearch());
        Register(new RussianTaxpayerIdValidator());
        Register(new RussianPassportSearch());
        Register(new SnilsValidator());
    }

    private void Register(IPredefinedSearch search)
    {
        providers[search.Preset()] = search;
    }

    static SearchRegistry()
    {
        // instance is created first so registration runs once when the type is first used; the
        // constructor does not read SupportedTypes, which is filled afterwards.
        instance = new SearchRegistry();
        SupportedTypes = new HashSet<PredefinedSearchEnum>
        {
          PredefinedSearchEnum.PhoneNumber,
          PredefinedSearchEnum.IpAddress,
          PredefinedSearchEnum.CreditCard,
          PredefinedSearchEnum.Email,
          PredefinedSearchEnum.Url,
          PredefinedSearchEnum.USASocialSecurityNumber,
          PredefinedSearchEnum.PostalCode,
          PredefinedSearchEnum.MacAddress,
          PredefinedSearchEnum.VideoLink,
          PredefinedSearchEnum.BitcoinAddress,
          PredefinedSearchEnum.Filepath,
          PredefinedSearchEnum.HumanNames,
          PredefinedSearchEnum.RuSnils,
          PredefinedSearchEnum.RuPassport,
          PredefinedSearchEnum.RuTaxpayerId
        };
    }
}
