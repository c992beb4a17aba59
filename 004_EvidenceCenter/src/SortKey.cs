/*
 * Describes one column of a sort order and builds arrays of such keys. Combine turns a single key
 * into an array chosen by its Kind, optionally joining a leading key and extra keys through Merge,
 * then copies the given key's direction onto every entry. FromNames wraps plain names as ascending
 * keys before calling Combine.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class SortKey
{
  public const string NotNullTime = "NotNullTime";
  public const string UtcTime = "UtcTime";
  public const string Time = "Time";
  public static readonly SortKey DefaultSort = new MergedColumn("NotNullTime", true, new string[2]{ SortKey.UtcTime, SortKey.Time });
  public Guid Id;
  public string ColumnName;
  public bool Ascending;
  public ProfileItemKind Kind;

  public bool HasNoColumn() => string.IsNullOrEmpty(this.ColumnName);

  public SortKey()
  {
  }

  public SortKey(string columnName)
    : this(Guid.Empty, columnName, true)
  {
  }

  public SortKey(Guid id, string columnName, bool ascending)
  {
    this.Id = id;
    this.ColumnName = columnName;
    this.Ascending = ascending;
  }

  /// <summary>
  /// Each name becomes an ascending key with an empty Id; a null array passes null on.
  /// </summary>
  public static SortKey[] FromNames(SortKey key, string[] columnNames = null, SortKey leading = null) => SortKey.Combine(key, columnNames != null ? ((IEnumerable<string>) columnNames).Select<string, SortKey>((Func<string, SortKey>) (name => new SortKey(Guid.Empty, name, true))).ToArray<SortKey>() : (SortKey[]) null, leading);

  /// <summary>
  /// Entries are the caller's own objects, so their Ascending fields are overwritten and key itself
  /// may change.
  /// </summary>
  public static SortKey[] Combine(SortKey key, SortKey[] keys = null, SortKey leading = null)
  {
    if (key == null)
      return (SortKey[]) null;
    SortKey[] sortKeyArray;
    switch (key.Kind)
    {
      case ProfileItemKind.Unknown:
        sortKeyArray = new SortKey[1]{ key };
        break;
      case ProfileItemKind.Application:
        // The key itself is left out; the result is leading followed by keys.
        sortKeyArray = SortKey.Merge(leading, keys);
        break;
      case ProfileItemKind.Photo:
        // Resetting Kind means a later Combine on this key returns only the key.
        key.Kind = ProfileItemKind.Unknown;
        sortKeyArray = leading != null ? new SortKey[2]{ leading, key } : new SortKey[1]{ key };
        break;
      case ProfileItemKind.Email:
        sortKeyArray = leading != null ? new SortKey[1]{ leading } : (SortKey[]) null;
        break;
      case ProfileItemKind.Text:
        // The caller's array is returned as is, so its entries are modified in place.
        sortKeyArray = keys;
        break;
      case ProfileItemKind.Image:
        sortKeyArray = (SortKey[]) null;
        break;
      default:
        throw new ArgumentOutOfRangeException();
    }
    if (sortKeyArray == null)
      return (SortKey[]) null;
    // Example: a DESC Application key with leading L and keys {A} yields {L, A}, both DESC.
    for (int index = 0; index < sortKeyArray.Length; ++index)
      sortKeyArray[index].Ascending = key.Ascending;
    return sortKeyArray;
  }

  /// <summary>
  /// Builds a new array with first ahead of rest; null when neither adds any entry.
  /// </summary>
  private static SortKey[] Merge(SortKey first, SortKey[] rest)
  {
    int length = 0;
    if (first != null)
      ++length;
    if (rest != null)
      length += rest.Length;
    if (length == 0)
      return (SortKey[]) null;
    SortKey[] sortKeyArray = new SortKey[length];
    int index1 = 0;
    if (first != null)
    {
      sortKeyArray[index1] = first;
      ++index1;
    }
    if (rest != null)
    {
      for (int index2 = 0; index2 < rest.Length; ++index2)
      {
        sortKeyArray[index1] = rest[index2];
        ++index1;
      }
    }
    return sortKeyArray;
  }

  /// <summary>
  /// Example: "Time DESC"; a null ColumnName gives " ASC".
  /// </summary>
  public sealed override string ToString()
  {
    string columnName = this.ColumnName;
    string str;
    if (!this.Ascending)
      str = " DESC";
    else
      str = " ASC";
    return columnName + str;
  }
}
