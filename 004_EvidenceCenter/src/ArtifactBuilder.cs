/*
 * Accumulates count rows from analysed evidence files in memory and writes them in one database
 * transaction. The Add methods fill two lists: metadata rows that pair a disk id and a profile id
 * with a key, a value and an occurrence count, and per-group totals. The grouped methods split
 * input by profile id, tally values in dictionaries, then emit one row per distinct value. IsReady
 * reports whether either list holds anything. Persist inserts every row and then updates the
 * overview and count tables for each group total, so an Add call is only written if it comes
 * before Persist.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using EvidenceCenter.Base;
using EvidenceCenter.Base.Entities;
using EvidenceCenter.DataModel.Images.View;
using EvidenceCenter.DataModel.Video.View;

using Fennetor.Core.DataModel;

/// <summary>
/// Every Add method appends to the same two lists. Nothing is written until Persist, so rows from
/// many calls go into one batch insert.
/// </summary>
public sealed class ArtifactBuilder : StoreBase
{
  /// <summary>
  /// Keys written into each row's key column. The value column then holds the counted value,
  /// sometimes an enum number rendered as an invariant string.
  /// </summary>
  public const string StatusKey = "Status";
  public const string FileTypeKey = "FileType";
  public const string ArtifactFileModeKey = "ArtifactFileMode";
  public const string CaseDataIdKey = "CaseDataId";
  public const string DetectionResultCacheValue = "DetectionResultCacheValue";

  public const string KeyFramesExtracted = "KeyFramesExtracted";
  public const string CameraManufacturer = "CameraManufacturer";
  public const string CameraName = "CameraName";
  public const string SoftwareUsed = "SoftwareUsed";
  public const string GeolocationDataId = "GeolocationDataId";
  public const string OsVersion = "OSVersion";
  public const string ClusteringResultCacheValue = "ClusteringResultCacheValue";
  public const string TextLabel = "Text";

  /// <summary>
  /// Private inputs accepted by MapFeatureLabel. The public labels below are what it returns, and
  /// Forgery maps to the private Is forged label.
  /// </summary>
  private const string ForgeryLabel = "Forgery";

  private const string FaceEmbeddingLabel = "Face Embedding";

  public const string FaceLabel = "Face";
  public const string SkinLabel = "Skin";
  public const string PornographyLabel = "Pornography";
  public const string GunLabel = "Gun";

  public const string HasSkinToneLabel = "Has skin tone";
  public const string HasScannedTextLabel = "Has scanned text";
  public const string HasFacesLabel = "Has faces";
  public const string FacesClusteredLabel = "Faces clustered";
  private const string IsForgedLabel = "Is forged";
  public const string PornDetectedLabel = "Porn detected";
  public const string GunDetectedLabel = "Gun detected";

  /// <summary>
  /// Rows collected by every Add method and inserted as one batch by Persist.
  /// </summary>
  private readonly IList<MetadataRecord> records = new List<MetadataRecord>();
  /// <summary>
  /// One entry per profile group seen by AddGroupedRecords. Persist reads these for the overview
  /// and count updates.
  /// </summary>
  private readonly IList<GroupRecord> groups = new List<GroupRecord>();

  #region FileType property row results' registration methods

  ///<summary>
  ///Counts camera, software, status, file mode, face and OS values per item group.
  ///</summary>
  ///<param name="result">DataModel objects to count types and values on.</param>
  public void AddGroupedArtifacts<T>(IReadOnlyCollection<T> result) where T : IDbFile
  {
    // A null or empty collection adds no rows and no groups.
    if (result == null)
    {
      return;
    }
    if (result.Count == 0)
    {
      return;
    }

    // Every element in a group shares the same GetProfileId() key, so the first element stands for the whole
    // group's parent; GetDiskId() is read through IOrderedItem, and a T that does not implement it throws
    // an InvalidCastException here.
    foreach (var group in result.GroupBy(element => element.GetProfileId()))
    {
      var itemId = group.Key;
      var commonInfo = group.First();
      var parentId = ((IOrderedItem)commonInfo).GetDiskId();

      // Case-insensitive keys merge spellings such as Canon and CANON into one row whose count
      // covers both.
      var manufacturers = new ConcurrentDictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
      var cameraNames = new ConcurrentDictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
      var softwareNames = new ConcurrentDictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);

      // Status is paired with the element's DbFileType, so the same status in two file types gives
      // separate rows. For example, two items of type 3 and one of type 5 with equal status yield
      // rows counting 2 and 1, each carrying its own FileTypeId.
      var statusPerFileType = new ConcurrentDictionary<Tuple<SyncState, int>, int>();
      var statusPerArtifactType = new ConcurrentDictionary<ArtifactFileMode, int>();
      var statusPerFaces = new ConcurrentDictionary<ScanFlags, int>();
      var statusPerOs = new ConcurrentDictionary<ReportStatus, int>();

      foreach (var resultElement in group)
      {
        SyncState status = resultElement.DocumentStatus;
        // Items in SyncState.State3 are left out of the status counts but still take part in the
        // picture and prefetch tallies below.
        if (status != SyncState.State3)
        {
          CountOccurrences(statusPerFileType, new Tuple<SyncState, int>(status, (int)resultElement.DbFileType));
        }
        var picture = resultElement as IPicture;
        if (picture != null)
        {
          var cameraManufacturer = picture.CameraManufacturer;
          if (!string.IsNullOrEmpty(cameraManufacturer))
          {
            CountOccurrences(manufacturers, cameraManufacturer);
          }
          var cameraName = picture.CameraName;
          if (!string.IsNullOrEmpty(cameraName))
          {
            CountOccurrences(cameraNames, cameraName);
          }
          var softwareUsed = picture.SoftwareUsed;
          if (!string.IsNullOrEmpty(softwareUsed))
          {
            CountOccurrences(softwareNames, softwareUsed);
          }
          var fileMode = resultElement.ArtifactFileMode;
          // Only the five listed file modes are counted. Any other mode, such as IosPath, adds
          // nothing to the file mode rows.
          switch (fileMode)
          {
            case ArtifactFileMode.File:
            case ArtifactFileMode.AndroidPath:
            case ArtifactFileMode.IosDbFile:
            case ArtifactFileMode.AndroidDbFile:
            case ArtifactFileMode.UnknownDbFile:
              CountOccurrences(statusPerArtifactType, fileMode);
              break;
          }
          // Each picture lands in exactly one of the two flags, so the two counts together equal
          // the number of pictures in the group. The cast throws for a picture that is not a
          // GeoFenceRecord.
          CountOccurrences(statusPerFaces, ((GeoFenceRecord)picture).CountGeolocationData() > 0 ? ScanFlags.Flag1 : ScanFlags.Flag2);
        }
        else
        {
          // Only non-picture elements are checked for prefetch data, so an item implementing both
          // interfaces is counted as a picture only.
          var prefetchFile = resultElement as IPrefetchFile;
          if (prefetchFile != null)
          {
            CountOccurrences(statusPerOs, prefetchFile.OsVersion);
          }
        }
      }

      // Each dictionary becomes one row per distinct value carrying its count. FileTypeId is fixed
      // per key, except for status rows, which carry the paired file type.
      EnumerableExtensions.AddRange(records, manufacturers.Select(pair =>
      {
        var record = new MetadataRecord(parentId, itemId, CameraManufacturer, pair.Key) { FileTypeId = 1 };
        record.SetCount(pair.Value);
        return record;
      }));
      EnumerableExtensions.AddRange(records, cameraNames.Select(pair =>
      {
        var record = new MetadataRecord(parentId, itemId, CameraName, pair.Key) { FileTypeId = 1 };
        record.SetCount(pair.Value);
        return record;
      }));
      EnumerableExtensions.AddRange(records, softwareNames.Select(pair =>
      {
        var record = new MetadataRecord(parentId, itemId, SoftwareUsed, pair.Key) { FileTypeId = 1 };
        record.SetCount(pair.Value);
        return record;
      }));
      EnumerableExtensions.AddRange(records, statusPerFileType.Select(pair =>
      {
        var record = new MetadataRecord(parentId, itemId, StatusKey, TextUtil.ToInvariantString((int)pair.Key.Item1)) { FileTypeId = pair.Key.Item2 };
        record.SetCount(pair.Value);
        return record;
      }));
      EnumerableExtensions.AddRange(records, statusPerArtifactType.Select(pair =>
      {
        var record = new MetadataRecord(parentId, itemId, ArtifactFileModeKey, TextUtil.ToInvariantString((int)pair.Key)) { FileTypeId = 1 };
        record.SetCount(pair.Value);
        return record;
      }));
      EnumerableExtensions.AddRange(records, statusPerFaces.Select(pair =>
      {
        var record = new MetadataRecord(parentId, itemId, GeolocationDataId, TextUtil.ToInvariantString((int)pair.Key)) { FileTypeId = 1 };
        record.SetCount(pair.Value);
        return record;
      }));
      EnumerableExtensions.AddRange(records, statusPerOs.Select(pair =>
      {
        var record = new MetadataRecord(parentId, itemId, OsVersion, TextUtil.ToInvariantString((int)pair.Key)) { FileTypeId = 12 };
        record.SetCount(pair.Value);
        return record;
      }));
    }
  }

  ///<summary>
  ///Counts file types per item group and remembers the group totals for the overview counters.
  ///</summary>
  public void AddGroupedRecords<T>(IReadOnlyCollection<T> result) where T : IDbFile
  {
    if (result == null)
    {
      return;
    }
    if (result.Count == 0)
    {
      return;
    }

    // The first element of each profile group supplies the disk id, key type and file mode for the
    // whole group.
    foreach (var group in result.GroupBy(element => element.GetProfileId()))
    {
      var itemId = group.Key;
      IDbFile first = group.First();
      var parentId = ((IOrderedItem)first).GetDiskId();
      var total = 0;
      var savedCount = 0;
      var keyType = first.KeyAbstractionType;
      var fileTypes = new ConcurrentDictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);

      foreach (var resultElement in group)
      {
        // total counts every element, saved or not, and becomes the group's count in Persist.
        // savedCount only feeds the case-data row.
        total++;
        if (resultElement.IsSavedToDb)
        {
          savedCount++;
        }
        // A null FileType is counted under the empty string rather than skipped.
        CountOccurrences(fileTypes, resultElement.FileType ?? string.Empty);
      }

      groups.Add(new GroupRecord(parentId, itemId, keyType, first.ArtifactFileMode, total));
      // A group with no saved elements still gets its group total and file type rows, but no
      // case-data row.
      if (savedCount > 0)
      {
        records.Add(CreateCaseDataRecord(first, savedCount));
      }
      EnumerableExtensions.AddRange(records, fileTypes.Select(pair =>
      {
        // All file type rows of a group take the first element's DbFileType, even where other
        // elements differ.
        var record = new MetadataRecord(parentId, itemId, FileTypeKey, pair.Key) { FileTypeId = (int)first.DbFileType };
        record.SetCount(pair.Value);
        return record;
      }));
    }
  }

  /// <summary>
  /// Items are filtered to saved ones before grouping, so only groups with at least one saved item
  /// produce a row. For example, three items of one profile with two saved give one case-data row
  /// counting 2.
  /// </summary>
  public void AddFilteredGroups<T>(IEnumerable<T> result) where T : IDbFile
  {
    EnumerableExtensions.AddRange(records, result
      .Where(e => e.IsSavedToDb)
      .GroupBy(e => e.GetProfileId())
      .Select(group =>
      {
        return CreateCaseDataRecord(group.First(), group.Count());
      }
    ));
  }

  /// <summary>
  /// Only AndroidPath files are counted, one row per distinct ParentId. parentTypeId and batchLen
  /// fill the two id positions that other rows fill with disk id and profile id.
  /// </summary>
  public void AddParentEntries(IEnumerable<IDbFile> result, int parentTypeId, int batchLen)
  {
    var parentTypes = new ConcurrentDictionary<int, int>();
    foreach (var file in result.Where(r => r.ArtifactFileMode == ArtifactFileMode.AndroidPath))
    {
      CountOccurrences(parentTypes, file.ParentId);
    }

    EnumerableExtensions.AddRange(records, parentTypes.Select(pair =>
    {
      var record = new MetadataRecord(parentTypeId, batchLen, "Id", TextUtil.ToInvariantString(pair.Key)) { FileTypeId = 2 };
      record.SetCount(pair.Value);
      return record;
    }));
  }

  /// <summary>
  /// Used by AddGroupedRecords and AddFilteredGroups. The row's ids come from the file itself, and
  /// its value is always ArtifactLabels.Detail.
  /// </summary>
  private static MetadataRecord CreateCaseDataRecord(IDbFile file, int count)
  {
    var record = new MetadataRecord(((IOrderedItem)file).GetDiskId(), ((IOrderedItem)file).GetProfileId(), CaseDataIdKey, ArtifactLabels.Detail)
    {
      FileTypeId = (int)file.DbFileType
    };
    record.SetCount(count);
    return record;
  }

  #endregion

  #region Other result-to-DB registration methods

  /// <summary>
  /// Registers classification result for Video data model.
  /// </summary>
  public void AddVideoArtifact(IVideo videoLoggerItem)
  {
    // One row per video with count 1, and ArtifactTypeId ties it to the item's own Id.
    var rslt = new MetadataRecord(((IOrderedItem)videoLoggerItem).GetDiskId(), ((IOrderedItem)videoLoggerItem).GetProfileId(), KeyFramesExtracted, ArtifactLabels.Detail)
                       {
                         FileTypeId = (int)((IDbFile)videoLoggerItem).DbFileType,
                         ArtifactTypeId = videoLoggerItem.Id
                       };
    rslt.SetCount(1);
    records.Add(rslt);
  }

  /// <summary>
  /// Registers classification result for Picture data model.
  /// </summary>
  public void AddPictureArtifact(IPicture pictureLoggerItem, string classification)
  {
    // The classification passes through MapFeatureLabel, so an unrecognised classification yields
    // a row whose value is null.
    var rslt = new MetadataRecord(((IOrderedItem)pictureLoggerItem).GetDiskId(), ((IOrderedItem)pictureLoggerItem).GetProfileId(),
                                  DetectionResultCacheValue, MapFeatureLabel(classification))
                       {
                         FileTypeId = (int)((IDbFile)pictureLoggerItem).DbFileType,
                         ArtifactTypeId = pictureLoggerItem.Id
                       };
    rslt.SetCount(1);
    records.Add(rslt);
  }

  /// <summary>
  /// Registers clustering result for Picture data model.
  /// </summary>
  public void AddClusterArtifacts(IPicture loggerPictureItem)
  {
    // Adds one count-1 row per cluster pair, with the pair's Total as the value. A picture with no
    // pairs adds nothing.
    foreach (ICounterPair pair in loggerPictureItem.PictureClusterPairs)
    {
      var rslt = new MetadataRecord(((IOrderedItem)loggerPictureItem).GetDiskId(), ((IOrderedItem)loggerPictureItem).GetProfileId(), ClusteringResultCacheValue, pair.Total.ToString())
      {
        FileTypeId = (int)((IDbFile)loggerPictureItem).DbFileType,
        ArtifactTypeId = loggerPictureItem.Id
      };
      rslt.SetCount(1);
      records.Add(rslt);
    }
  }

  public static string MapFeatureLabel(string classification)
  {
    // Matching is exact and case-sensitive. Any other text, including null, returns null.
    switch (classification)
    {
      case ForgeryLabel: return IsForgedLabel;
      case SkinLabel: return HasSkinToneLabel;
      case TextLabel: return HasScannedTextLabel;
      case FaceLabel: return HasFacesLabel;
      case PornographyLabel: return PornDetectedLabel;
      case GunLabel: return GunDetectedLabel;
      case FaceEmbeddingLabel: return FacesClusteredLabel;
      default: return null;
    }
  }

  #endregion

  #region StoreBase Members

  /// <summary>
  /// Is there anything to write
  /// </summary>
  /// <returns>True if there is</returns>
  public override bool IsReady()
  {
    // True when either list holds an entry, so a builder that only recorded group totals still
    // gets persisted.
    return records.Any() || groups.Any();
  }

  /// <summary>
  /// Writes the collected records and the per-group counters within the transaction.
  /// </summary>
  public override void Persist(IDatabaseSession session, IDbTransaction transaction)
  {
    // All metadata rows are inserted first, in the caller's transaction, before the per-group
    // updates run in that same transaction.
    session.ModelHelper.InsertEnumerableInTransaction(transaction, records);

    foreach (var group in groups)
    {
      var parentId = group.ParentId;
      var itemId = group.ItemId;
      var keyType = group.KeyType;
      var count = group.Count;
      var overviewType = KeyTypeResolver.ToOverviewType(keyType);
      // Key types without an overview type skip the overview write but still get the count updates
      // below.
      if (overviewType.HasValue)
      {
        OverviewRecord.StoreOverview(transaction, parentId, itemId, overviewType.Value, count);
      }
      GeneralCountRecord.Remove(transaction, parentId, itemId, keyType, count);
      ProfileCountRecord.AddRecord(transaction, parentId, itemId, count);
      // IosPath groups get only the first profile count call; every other file mode gets both.
      if (group.FileMode != ArtifactFileMode.IosPath)
      {
        ProfileCountRecord.AddRecordWithCount(transaction, parentId, itemId, count);
      }
    }
  }

  #endregion

  /// <summary>
  /// Fixed totals for one profile group, taken in AddGroupedRecords and read back in Persist.
  /// </summary>
  private struct GroupRecord
  {
    public readonly int ItemId;
    public readonly int ParentId;
    public readonly KeyAbstractionType KeyType;
    public readonly ArtifactFileMode FileMode;
    public readonly int Count;

    public GroupRecord(int parentId, int itemId, KeyAbstractionType keyType, ArtifactFileMode fileMode, int count)
    {
      ParentId = parentId;
      ItemId = itemId;
      KeyType = keyType;
      FileMode = fileMode;
      Count = count;
    }
  }
}
