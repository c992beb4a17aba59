/*
 * Builds registry evidence items for default file associations by creating a Kind53 ItemBase and
 * filling its name, value and command columns, with the name taken from the item's registry path.
 */
using System;
using EvidenceCenter.Base.Registry;

namespace EvidenceCenter.DataModel.Registry
{
  public sealed class DefaultFileAssocItem : ItemBase
  {
    [NonSerialized]
    internal string RuntimeCache;

    /// <summary>
    /// Returns the second backslash-separated segment, or empty when it is missing or blank; for
    /// example, "A\txtfile\shell" gives "txtfile" and "abc" gives "".
    /// </summary>
    private static string GetItemName(string path)
    {
      if (string.IsNullOrEmpty(path))
        return string.Empty;
      string[] parts = path.Split(new char[] { '\\' });
      if (parts.Length < 2)
        return string.Empty;
      if (string.IsNullOrEmpty(parts[1]))
        return string.Empty;
      return parts[1];
    }

    public static ItemBase CreateDefaultFileAssoc(
      string path,
      DateTime time,
      string value,
      string delegateExecute,
      string multiSelectModel,
      string isolatedCommand,
      long offset,
      long size)
    {
      // The returned object is a plain ItemBase, not a DefaultFileAssocItem.
      ItemBase itemBase = new ItemBase(path, time, ArtifactKind.Kind53, offset, size);
      itemBase.SetColumnValue(RegistryColumnId.RegItemName, GetItemName(path));
      itemBase.SetColumnValue(RegistryColumnId.RegItemValue, value);
      itemBase.SetColumnValue(RegistryColumnId.DelegateExecute, delegateExecute);
      itemBase.SetColumnValue(RegistryColumnId.MultiSelectModel, multiSelectModel);
      itemBase.SetColumnValue(RegistryColumnId.IsolatedCommand, isolatedCommand);
      return itemBase;
    }
  }
}
