/*
 * Supplies the previewable items for one tab, a flag telling whether there are any, and the tab's
 * localizable title.
 */
using System.Collections.Generic;

namespace EvidenceCenter.Analyzers.Images
{
  public interface IPreviewableItemProvider
  {
    bool HasItems { get; }

    IEnumerable<IPreviewableItem> Items { get; }

    string LocalizableTabTitle { get; }
  }
}
