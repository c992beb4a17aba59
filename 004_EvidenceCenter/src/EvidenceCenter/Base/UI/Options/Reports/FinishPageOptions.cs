/*
 * Holds the final report settings: output folder and file name, whether the result is opened or
 * zipped, the author name and the subfolder layout. Constructors that take a folder run it through
 * SetFolder first; protobuf-net stores the fields and properties tagged 1 to 6.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace EvidenceCenter.Base.UI.Options.Reports {
  [Serializable]
  [ProtoContract]
  public sealed class FinishPageOptions : BaseOptions, IReportOptions {
    public const string DefaultTargetFile = "ExportedSetOfData";

    public FinishPageOptions(bool isDefault) : base(isDefault) {
      if (isDefault) {
        OpenAfterGeneration = true;
        SubfoldersStructure = SubfoldersStructureEnum.None;
        // The default author is the name of the user running the process.
        ReportGeneratedBy = Environment.UserName;
        TargetFile = DefaultTargetFile;
      }
    }

    public FinishPageOptions(string folder) : this(false) {
      SetFolder(folder);
    }

    /// <summary>
    /// Throws for null, empty or whitespace-only paths, so the folder constructors never leave
    /// TargetFolder unset.
    /// </summary>
    private void SetFolder(string folder) {
      if (string.IsNullOrWhiteSpace(folder)) {
        throw new ArgumentException("folder");
      }
      TargetFolder = folder;
    }

    public FinishPageOptions(
      string targetFolder1,
      bool open,
      string reportGeneratedBy,
      SubfoldersStructureEnum subfoldersStructure) : this(false) {
      SetFolder(targetFolder1);
      OpenAfterGeneration = open;
      ReportGeneratedBy = reportGeneratedBy;
      SubfoldersStructure = subfoldersStructure;
    }

    #region Serialization

    [ProtoMember(1)]
    public bool OpenAfterGeneration;

    [Obsolete("Serialization usage only", true)]
    public FinishPageOptions() : this(false) { }

    /// <summary>
    /// The tag sits on the private field, so deserialization writes it directly and skips the
    /// Unquote step in the setter.
    /// </summary>
    [ProtoMember(2)]
    private string targetFolder;

    public string TargetFolder {
      get { return targetFolder; }
      set { targetFolder = value.Unquote(); }
    }

    private bool createReportFolder;

    /// <summary>
    /// Reads and writes createReportFolder, which has no ProtoMember tag, so this flag and
    /// IsExportFolderStructureRequired come back false after a protobuf-net round trip.
    /// </summary>
    public bool DoNotCreateReportSubfolder {
      get { return createReportFolder; }
      set { createReportFolder = value; }
    }

    [ProtoMember(3)]
    public SubfoldersStructureEnum SubfoldersStructure;

    [ProtoMember(4)]
    public string ReportGeneratedBy;

    [ProtoMember(5)]
    public string TargetFile;

    public bool IsExportFolderStructureRequired;

    private bool zipResult;

    [ProtoMember(6)]
    public bool ZipResult {
      get { return zipResult; }
      set { zipResult = value; }
    }

    /// <summary>
    /// protobuf-net stores these as their integer values, so reordering members changes how saved
    /// options read back.
    /// </summary>
    [Serializable]
    public enum SubfoldersStructureEnum {
      None,
      ProfilePath,
      CaseTree,
      CopyImagesToLinkedLocation,
    }

    #endregion
  }
}
