/*
 * Describes an item that can be previewed: its database file, its display name and its key.
 */
using EvidenceCenter.Base;

namespace EvidenceCenter.Analyzers.Images
{
  public interface IPreviewableItem : IKeyAbstraction
  {
    IDbFile DbFile { get; }

    string DisplayName { get; }

    string Key { get; }
  }
}
