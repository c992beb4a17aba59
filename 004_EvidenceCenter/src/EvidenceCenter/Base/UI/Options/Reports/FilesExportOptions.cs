/*
 * Holds file-export settings for reports, saved with protobuf-net under tags 1 to 8; only default
 * construction fills in values.
 */
using System;
using ProtoBuf;

namespace EvidenceCenter.Base.UI.Options.Reports {
  [Serializable]
  [ProtoContract]
  public class FilesExportOptions : BaseOptions {
    /// <summary>
    /// Defaults turn blurring on, use a thumbnail size of 128 and copy embedded files;
    /// ExportForgeryData, CopyOriginalFiles and IsBlurPornEnable stay false, and GoogleMaps and
    /// Graph stay null.
    /// </summary>
    public FilesExportOptions(bool isDefault) : base(isDefault) {
      if (isDefault) {
        IsBlurPorn = true;
        ThumbnailSize = 128;
        CopyEmbeddedFiles = true;
      }
    }

    #region Serialization

    [Obsolete("Serialization usage only", true)]
    public FilesExportOptions() : this(false) { }

    [ProtoMember(1)]
    public bool IsBlurPorn;

    [ProtoMember(2)]
    public int ThumbnailSize;

    [ProtoMember(3)]
    public bool ExportForgeryData;

    [ProtoMember(4)]
    public string GoogleMaps;

    [ProtoMember(5)]
    public bool CopyOriginalFiles;

    [ProtoMember(6)]
    public string Graph;

    [ProtoMember(7)]
    public bool CopyEmbeddedFiles;

    [ProtoMember(8)]
    public bool IsBlurPornEnable;

    #endregion
  }
}
