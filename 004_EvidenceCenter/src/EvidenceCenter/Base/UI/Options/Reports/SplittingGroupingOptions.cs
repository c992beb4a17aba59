/*
 * Holds how report items are split into pages or grouped, the page size, and a separate splitting
 * mode for multi-profile reports.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace EvidenceCenter.Base.UI.Options.Reports {
  [Serializable]
  [ProtoContract]
  public sealed class SplittingGroupingOptions : BaseOptions {
    #region Serialization

    [Obsolete("Serialization usage only", true)]
    public SplittingGroupingOptions() : this(false) { }

    public SplittingGroupingOptions(bool isDefault) : base(isDefault) {
      if (isDefault) {
        // Defaults give no grouping, no splitting at either level, and 100 items per page.
        this.GroupingType = GroupingType.DoNotGroup;
        this.SplittingType = SplittingType.DoNotSplit;
        ItemsPerPage = 100;
        MultiprofileSplittingType = SplittingType.DoNotSplit;
      }
    }

    /// <summary>
    /// Leaves MultiprofileSplittingType at the enum's zero value and does not check itemsPerPage,
    /// so a zero or negative count is stored as given.
    /// </summary>
    public SplittingGroupingOptions(
      SplittingType splittingType,
      GroupingType groupingType,
      int itemsPerPage) : this(false) {
      this.SplittingType = splittingType;
      this.GroupingType = groupingType;
      ItemsPerPage = itemsPerPage;
    }

    [ProtoMember(1)]
    [XmlElement(Type = typeof (GroupingType))]
    public GroupingType GroupingType;

    [ProtoMember(2)]
    [XmlElement(Type = typeof (SplittingType))]
    public SplittingType SplittingType;

    [ProtoMember(3)]
    public int ItemsPerPage;

    /// <summary>
    /// XmlElement only shapes XmlSerializer output; protobuf-net relies on the ProtoMember tags
    /// alone.
    /// </summary>
    [ProtoMember(4)]
    [XmlElement(Type = typeof (SplittingType))]
    public SplittingType MultiprofileSplittingType;

    #endregion
  }
}
