using System;
using EvidenceCenter.DataModel;
using EvidenceCenter.Base;

namespace ForensicCarver.KeyAbstractions.Data
{
  public sealed partial class DataAbstraction : ArtifactModelBase<DataAbstraction>, IDataAbstraction, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, ArtifactRecord, IAttachmentHolder
  {
    // Properties

    /// <summary>
    /// Gets or sets file path.
    /// </summary>
    public string Path
    {
      // Path, not the inherited member, is the public name; the value lives in ExtraDetail69, so
      // anything reading that slot directly sees the same string.
      get { return ExtraDetail69; }
      set { ExtraDetail69 = value; }
    }

    /// <summary>
    /// Gets or sets message comment count.
    /// </summary>
    public string CommentCount
    {
      get { return ExtraDetail70; }
      set { ExtraDetail70 = value; }
    }

    /// <summary>
    /// Gets or sets folder id.
    /// </summary>
    public string FolderId
    {
      get { return ExtraDetail71; }
      set { ExtraDetail71 = value; }
    }

    /// <summary>
    /// Gets or sets creator name.
    /// </summary>
    public string CreatorName
    {
      get { return ExtraDetail72; }
      set { ExtraDetail72 = value; }
    }

    /// <summary>
    /// Gets or sets creator id.
    /// </summary>
    public string CreatorId
    {
      get { return ExtraDetail73; }
      set { ExtraDetail73 = value; }
    }

    /// <summary>
    /// Gets or sets last modifier id.
    /// </summary>
    public string LastModifierId
    {
      get { return ExtraDetail74; }
      set { ExtraDetail74 = value; }
    }

    /// <summary>
    /// Gets or sets last modifier name.
    /// </summary>
    public string LastModifierName
    {
      get { return ExtraDetail75; }
      set { ExtraDetail75 = value; }
    }

    /// <summary>
    /// Gets or sets child count.
    /// </summary>
    public string ChildCount
    {
      get { return ExtraDetail76; }
      set { ExtraDetail76 = value; }
    }

    /// <summary>
    /// Gets or sets message sharing level.
    /// </summary>
    public string SharingLevel
    {
      get { return ExtraDetail77; }
      set { ExtraDetail77 = value; }
    }

    /// <summary>
    /// Gets or sets folder name.
    /// </summary>
    public string FolderName
    {
      // From here the properties map onto the ExtraText slots rather than ExtraDetail; FolderName
      // and ExtraText01 are one value, so setting either changes both.
      get { return ExtraText01; }
      set { ExtraText01 = value; }
    }

    /// <summary>
    /// Gets or sets files count.
    /// </summary>
    public string FilesCount
    {
      // Counts are kept as strings and never parsed here, so a value such as "12" or an empty
      // string passes through unchanged, and null is stored as given.
      get { return ExtraText02; }
      set { ExtraText02 = value; }
    }

    /// <summary>
    /// Gets or sets folders count.
    /// </summary>
    public string FoldersCount
    {
      get { return ExtraText03; }
      set { ExtraText03 = value; }
    }

    /// <summary>
    /// Gets or sets alternate tracker urls.
    /// </summary>
    public string AlternateTrackerUrls
    {
      get { return ExtraText04; }
      set { ExtraText04 = value; }
    }

    /// <summary>
    /// Gets or sets status value.
    /// </summary>
    public string Status
    {
      get { return ExtraText05; }
      set { ExtraText05 = value; }
    }

    /// <summary>
    /// Gets or sets is friend value.
    /// </summary>
    public string IsFriend
    {
      // IsFriend is a string, not a bool, so callers must agree on its text form; nothing here
      // normalises it.
      get { return ExtraText06; }
      set { ExtraText06 = value; }
    }

    /// <summary>
    /// Gets or sets visit count.
    /// </summary>
    public string VisitCount
    {
      get { return ExtraText07; }
      set { ExtraText07 = value; }
    }

    /// <summary>
    /// Gets or sets url title.
    /// </summary>
    public string UrlTitle
    {
      get { return ExtraText08; }
      set { ExtraText08 = value; }
    }

    /// <summary>
    /// Gets or sets typed count.
    /// </summary>
    public string TypedCount
    {
      get { return ExtraText09; }
      set { ExtraText09 = value; }
    }

    /// <summary>
    /// Gets or sets thread id.
    /// </summary>
    public string ThreadId
    {
      get { return ExtraText10; }
      set { ExtraText10 = value; }
    }

    /// <summary>
    /// Gets or sets history status id.
    /// </summary>
    public string StatusId
    {
      get { return ExtraText11; }
      set { ExtraText11 = value; }
    }

    /// <summary>
    /// Gets or sets history event id.
    /// </summary>
    public string EventId
    {
      get { return ExtraText12; }
      set { ExtraText12 = value; }
    }

    /// <summary>
    /// Gets or sets history event qualifiers.
    /// </summary>
    public string EventQualifiers
    {
      get { return ExtraText13; }
      set { ExtraText13 = value; }
    }

    /// <summary>
    /// Gets or sets data.
    /// </summary>
    public byte[] Data
    {
      // The array reference is stored and returned as is, so changes a caller makes to the array
      // after setting or getting it show up in PayloadBytes.
      get { return PayloadBytes; }
      set { PayloadBytes = value; }
    }

    /// <summary>
    /// Gets or sets publish time utc.
    /// </summary>
    public DateTime PublishTimeUtc
    {
      // PublishTimeUtc shares createdTimeUtc, so for this record the publish time and the created
      // time are the same field; setting one overwrites the other.
      get { return createdTimeUtc; }
      // No Kind check or conversion is done, so a value that is not UTC is stored unchanged
      // despite the Utc name.
      set { createdTimeUtc = value; }
    }
        
  }
}
