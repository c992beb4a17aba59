/*
 * Categories that key SearchSettings.RegexSearchesDictionary, grouping the predefined searches.
 */
namespace Fennetor.Core.Analyzers
{
    public enum RegexSearchTypeEnum
    {
        Payment,
        Url,
        PrivateInfo,
        Geolocation,
        Other
    }
}
