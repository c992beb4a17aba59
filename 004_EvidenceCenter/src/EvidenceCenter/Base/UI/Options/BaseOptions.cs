/*
 * Abstract base for report and acquisition options saved with protobuf-net, which registers each
 * concrete subclass under its own ProtoInclude tag so stored data reads back as the right subtype.
 * Version is stamped by OnBeforeSave and compared by Validate, so options saved under a different
 * LatestVersion are rejected.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;
using EvidenceCenter.Base.UI.Options.Acquisition;
using EvidenceCenter.Base.UI.Options.Reports;

namespace EvidenceCenter.Base.UI.Options {
  /// <summary>
  /// Include tags 100 to 700 identify the subtype in stored data and must stay fixed once options
  /// are saved.
  /// </summary>
  [Serializable]
  [ProtoContract]
  [ProtoInclude(100, typeof (ChooseContactsOptions))]
  [ProtoInclude(200, typeof (SplittingGroupingOptions))]
  [ProtoInclude(300, typeof (TargetFormatOptions))]
  [ProtoInclude(400, typeof (TimePeriodOptions))]
  [ProtoInclude(500, typeof (FinishPageOptions))]
  [ProtoInclude(600, typeof (FilesExportOptions))]
  [ProtoInclude(700, typeof (DiskImagerProcessOptions))]
  public abstract class BaseOptions {
    protected BaseOptions() {
      IsDefault = false;
    }

    protected BaseOptions(bool isDefault) {
      IsDefault = isDefault;
    }

    [ProtoMember(1)]
    public bool IsDefault { get; set; }

    [ProtoMember(2)]
    public int Version { get; set; }

    [ProtoIgnore]
    protected virtual int LatestVersion {
      get { return 0; }
    }

    /// <summary>
    /// With the base LatestVersion of 0, a new object (Version 0) passes, and OnBeforeSave keeps it
    /// passing.
    /// </summary>
    public virtual bool Validate() {
      return Version == LatestVersion;
    }

    public virtual void OnBeforeSave() {
      Version = LatestVersion;
    }
  }
}
