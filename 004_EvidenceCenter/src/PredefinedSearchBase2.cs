/*
 * Base for preset searches: a static lookup turns an id into registry providers, and the default
 * resolve steps accept every name and return the previous result unchanged.
 */
using System.Collections.Generic;
using System.Linq;

public abstract class PredefinedSearchBase2 : SearchRuleBase
{
  public static IEnumerable<IPredefinedSearch> GetSearchTypes(int idParam)
  {
    // Such ids get the default presets, other ids their own list, or none when no list is found.
    if (!SearchQueries.IsNotOtherWord(idParam))
    {
      return SearchQueries.DefaultSearchTypes.Select(a => SearchRegistry.GetProvider(a));
    }

    if (SearchQueries.TryGetPredefinedTypes(idParam, out List<PredefinedSearchEnum> pns))
    {
      return pns.Select(a => SearchRegistry.GetProvider(a));
    }

    return Enumerable.Empty<IPredefinedSearch>();
  }

  public override NameOrdinalPair Resolve(string possiblyValidated, NameOrdinalPair previous)
  {
    return previous;
  }

  public override bool TryResolve(string trimmedLowercaseName, NameOrdinalPair context)
  {
    return true;
  }

  protected PredefinedSearchBase2()
  {
  }
}
