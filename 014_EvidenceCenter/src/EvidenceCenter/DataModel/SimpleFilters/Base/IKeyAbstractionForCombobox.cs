/*
 * One comparable, checkable combobox entry with an id, display name, count and tag. It can be tied
 * to a profile, a disk or a contact, or marked as the other entry.
 */
using System;
using EvidenceCenter.Base;

namespace EvidenceCenter.DataModel.SimpleFilters.Base
{
  public interface IKeyAbstractionForCombobox : IComparable
  {
    bool IsOther { get; }

    int Count { get; set; }

    string DisplayName { get; }

    int Id { get; }

    object Tag { get; }

    bool Checked { get; set; }

    IProfile Profile { get; }

    IDiskRoot Disk { get; }

    IContact Contact { get; }
  }
}
