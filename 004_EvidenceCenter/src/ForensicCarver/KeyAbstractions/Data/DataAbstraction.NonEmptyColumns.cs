/*
 * Collects the distinct non-empty column indexes of search results per data profile type.
 * IOrderedItem members forward to the class's own profile and disk id methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel;

namespace ForensicCarver.KeyAbstractions.Data
{
  public sealed partial class DataAbstraction : ArtifactModelBase<DataAbstraction>, 
    IDataAbstraction, 
    IProfileItemKeyAbstraction,
    IOrderedItem,
    IArtifactRecord2,
    IRebuildable,
    IKeyAbstraction,
    ArtifactRecord,
    IAttachmentHolder
  {
    public static IDictionary<DataProfileType, List<int>> GroupNonEmptyColumnsByProfile(IEnumerable<DataAbstraction> searchResults)
    {
      var d = new Dictionary<DataProfileType, List<int>>();
      foreach (var searchResult in searchResults)
      {
        var nonEmptyColumns = searchResult.NonEmptyColumns;
        // A result with null columns adds no key, so a profile type appears only if at least one
        // of its results has a list.
        if (nonEmptyColumns == null)
        {
          continue;
        }
        var key = searchResult.DataProfileType;
        if (!d.TryGetValue(key, out var list))
        {
          list = new List<int>();
          d.Add(key, list);
        }
        // Where runs lazily while AddRange inserts, so repeats inside one result are dropped too.
        // For example, [1,2] plus [2,3,3] gives [1,2,3].
        list.AddRange(nonEmptyColumns.Where(i => !list.Contains(i)));
      }
      return d;
    }

    /// <summary>
    /// Routes through the ProfileRecord2 view, while GetDiskId and SetDiskId route through DiskBackedEntity.
    /// </summary>
    int IOrderedItem.GetProfileId()
    {
      return this.GetProfileId();
    }

    void IOrderedItem.SetProfileId(int value)
    {
      this.SetProfileId(value);
    }

    int IOrderedItem.GetDiskId()
    {
      return this.GetDiskId();
    }

    void IOrderedItem.SetDiskId(int value)
    {
      this.SetDiskId(value);
    }

    /// <summary>
    /// Passes this instance, typed as IDataAbstraction, to the selector and returns the text it
    /// yields.
    /// </summary>
    private string ResolveText(Func<IDataAbstraction, string> selector)
    {
      return selector(this);
    }
  }
}
