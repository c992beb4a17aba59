/*
 * Builds the timestamp columns for an item list: a UTC and a local column for each of ten
 * file-system times. The first six are creation, last write, last access, entry change, backup and
 * deletion; the last four are the MFT creation, write, access and entry-change times.
 * GetTimestampsColumns is an iterator, so no column exists until a caller enumerates it, and each
 * enumeration builds a fresh set. Every column carries a Guid, a header resource key, the property
 * name its pair shares, its value selectors and a filter criterion, and takes its minimum width
 * from GetMinimumColumnWidth.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Forms.MainForm;
using EvidenceCenter.Ui.Controller.Filters;
using Fennetor.IO;

/// <summary>
/// Holds no state, so the columns produced depend only on T and the width helper at the end.
/// </summary>
public static class FileTimeColumns
{
    /// <summary>
    /// The constraint on T lets every selector read the local and UTC properties and DiskId without
    /// casts. The yields run UTC before local within each pair, and that order is the order a
    /// caller receives. Nothing is cached, so enumerating the result twice creates twenty new
    /// column objects each time.
    /// </summary>
    public static IEnumerable<ItemListColumnInfo<T>> GetTimestampsColumns<T>() where T : IFileSystemCompleteDateTimeInfo
    {
        // Each column's Guid is its identity. Keep every Guid unchanged and unique across the
        // whole list. The UTC variant hands the UTC time as both its first and its second value.
        yield return new ItemListColumnInfo<T>(
            new Guid("{B46AB741-5412-4509-8F02-D099F7F1A81A}"),
            "Properties_Terms_ColumnHeaderFileCreationTimeUtc",
            nameof(IFileSystemCompleteDateTimeInfo.CreationTime),
            m => m.CreationTimeUtc,
            m => m.CreationTimeUtc
        )
        {
            MinimumWidth = GetMinimumColumnWidth(),
            FilterType = AtomicCriterionType.DateCreatedUtc
        };

        // The local variant wraps the disk, the local and the UTC time in a DateInfo, so it differs
        // from the UTC column only in how the value is presented. Both columns of a pair must name
        // the same property.
        yield return new DateColumnInfo<T>(
            new Guid("{61A47010-9273-49CB-9781-C10939B4917E}"),
            "Properties_Terms_ColumnHeaderFileCreationTimeLocal",
            nameof(IFileSystemCompleteDateTimeInfo.CreationTime),
            m => new DateInfo(m.DiskId, m.CreationTime, m.CreationTimeUtc)
        )
        {
            MinimumWidth = GetMinimumColumnWidth(),
            FilterType = AtomicCriterionType.DateCreatedLocal
        };

        // The header key and filter speak of modification while the property is LastWriteTime. All
        // three refer to the same timestamp, so a change to one must be matched in the local
        // column below.
        yield return new ItemListColumnInfo<T>(
            new Guid("{FAE64223-A8DD-4A21-884B-1C405339322E}"),
            "Properties_Terms_ColumnHeaderFileModificationTimeUtc",
            nameof(IFileSystemCompleteDateTimeInfo.LastWriteTime),
            m => m.LastWriteTimeUtc,
            m => m.LastWriteTimeUtc
        )
        {
            MinimumWidth = GetMinimumColumnWidth(),
            FilterType = AtomicCriterionType.DateLastModifiedUtc
        };

        // The DateInfo gets DiskId first, then the local time, then the UTC time. Every local
        // column in this list passes its arguments in that order.
        yield return new DateColumnInfo<T>(
            new Guid("{63D7805B-6DD0-4023-82AA-59D29037EF2C}"),
            "Properties_Terms_ColumnHeaderFileModificationTimeLocal",
            nameof(IFileSystemCompleteDateTimeInfo.LastWriteTime),
            m => new DateInfo(m.DiskId, m.LastWriteTime, m.LastWriteTimeUtc)
        )
        {
            MinimumWidth = GetMinimumColumnWidth(),
            FilterType = AtomicCriterionType.DateLastModifiedLocal
        };

        // The access pair filters with FileLastAccessed criteria, and its header keys lack the
        // ColumnHeader prefix that the other pairs use. The keys are passed exactly as written, so
        // they must not be normalised to the common pattern.
        yield return new ItemListColumnInfo<T>(
            new Guid("{47EA9B7B-D5BC-4F6B-852B-AFCE4E942995}"),
            "Properties_Terms_AccessTimeUtc",
            nameof(IFileSystemCompleteDateTimeInfo.LastAccessTime),
            m => m.LastAccessTimeUtc,
            m => m.LastAccessTimeUtc
        )
        {
            MinimumWidth = GetMinimumColumnWidth(),
            FilterType = AtomicCriterionType.FileLastAccessedUtc
        };

        // Paired with the UTC access column above through the shared LastAccessTime name.
        yield return new DateColumnInfo<T>(
            new Guid("{AEDE8420-F5F7-4B63-B1A9-92A3B124C230}"),
            "Properties_Terms_AccessTimeLocal",
            nameof(IFileSystemCompleteDateTimeInfo.LastAccessTime),
            m => new DateInfo(m.DiskId, m.LastAccessTime, m.LastAccessTimeUtc)
        )
        {
            MinimumWidth = GetMinimumColumnWidth(),
            FilterType = AtomicCriterionType.FileLastAccessedLocal
        };

        // Entry change reads LastFileMetadataStatusChange, and its filter is the metadata-modified
        // criterion rather than a file-modified one.
        yield return new ItemListColumnInfo<T>(
            new Guid("{63C00E1A-AE2F-46DF-8FD1-93DF311CD513}"),
            "Properties_Terms_ColumnHeaderFileEntryChangeTimeUTC",
            nameof(IFileSystemCompleteDateTimeInfo.LastFileMetadataStatusChange),
            m => m.LastFileMetadataStatusChangeUtc,
            m => m.LastFileMetadataStatusChangeUtc
        )
        {
            MinimumWidth = GetMinimumColumnWidth(),
            FilterType = AtomicCriterionType.DateMetadataLastModifiedUtc
        };

        // Uses the local counterpart of the metadata-modified criterion from the UTC entry-change
        // column above.
        yield return new DateColumnInfo<T>(
            new Guid("{930CC681-A1A4-403B-894E-6BB8F68B45FE}"),
            "Properties_Terms_ColumnHeaderFileEntryChangeTimeLocal",
            nameof(IFileSystemCompleteDateTimeInfo.LastFileMetadataStatusChange),
            m => new DateInfo(m.DiskId, m.LastFileMetadataStatusChange, m.LastFileMetadataStatusChangeUtc)
        )
        {
            MinimumWidth = GetMinimumColumnWidth(),
            FilterType = AtomicCriterionType.DateMetadataLastModifiedLocal
        };

        // The backup pair is the only one whose filter criteria carry a Device prefix rather than
        // a File, Date or Mft one.
        yield return new ItemListColumnInfo<T>(
            new Guid("{DBD9B61F-632F-410E-9CA4-CE000B80EACD}"),
            "Properties_Terms_ColumnHeaderFileBackupTimeUTC",
            nameof(IFileSystemCompleteDateTimeInfo.BackupTime),
            m => m.BackupTimeUtc,
            m => m.BackupTimeUtc
        )
        {
            MinimumWidth = GetMinimumColumnWidth(),
            FilterType = AtomicCriterionType.DeviceBackupTimeUtc
        };

        // Local backup column, built from BackupTime and BackupTimeUtc like the other local
        // columns.
        yield return new DateColumnInfo<T>(
            new Guid("{7AC363C8-259D-4116-9D65-EF5B48BA5B99}"),
            "Properties_Terms_ColumnHeaderFileBackupTimeLocal",
            nameof(IFileSystemCompleteDateTimeInfo.BackupTime),
            m => new DateInfo(m.DiskId, m.BackupTime, m.BackupTimeUtc)
        )
        {
            MinimumWidth = GetMinimumColumnWidth(),
            FilterType = AtomicCriterionType.DeviceBackupTimeLocal
        };

        // The deletion pair filters with the FileDeleted criteria, local and UTC.
        yield return new ItemListColumnInfo<T>(
            new Guid("{061EE16F-7E6F-42B5-B7EB-124107CD8D66}"),
            "Properties_Terms_ColumnHeaderFileDeletionTimeUTC",
            nameof(IFileSystemCompleteDateTimeInfo.DeletionTime),
            m => m.DeletionTimeUtc,
            m => m.DeletionTimeUtc
        )
        {
            MinimumWidth = GetMinimumColumnWidth(),
            FilterType = AtomicCriterionType.FileDeletedUtc
        };

        // Local deletion column; like every selector here it reads the values straight from the
        // item.
        yield return new DateColumnInfo<T>(
            new Guid("{F87F10F3-02FC-4A6A-B7EB-FA6C8DA7689A}"),
            "Properties_Terms_ColumnHeaderFileDeletionTimeLocal",
            nameof(IFileSystemCompleteDateTimeInfo.DeletionTime),
            m => new DateInfo(m.DiskId, m.DeletionTime, m.DeletionTimeUtc)
        )
        {
            MinimumWidth = GetMinimumColumnWidth(),
            FilterType = AtomicCriterionType.FileDeletedLocal
        };

        // From here on the property name is a string literal instead of nameof. The compiler
        // therefore does not tie it to the MftCreationTime member the selectors read. A rename
        // must update the literal by hand, and both columns of a pair must keep identical text.
        yield return new ItemListColumnInfo<T>(
            new Guid("{558B7747-6446-4CB7-ADEB-F59E0A711728}"),
            "Properties_Terms_ColumnHeaderMftFileCreationTimeUtc",
            "MftCreationTime",
            m => m.MftCreationTimeUtc,
            m => m.MftCreationTimeUtc
        )
        {
            MinimumWidth = GetMinimumColumnWidth(),
            FilterType = AtomicCriterionType.MftDateCreatedUtc
        };

        // Local MFT creation column; its name literal must match the UTC column above character
        // for character.
        yield return new DateColumnInfo<T>(
            new Guid("{F72C3424-EFF2-4E61-96E6-8490795389E0}"),
            "Properties_Terms_ColumnHeaderMftFileCreationTimeLocal",
            "MftCreationTime",
            m => new DateInfo(m.DiskId, m.MftCreationTime, m.MftCreationTimeUtc)
        )
        {
            MinimumWidth = GetMinimumColumnWidth(),
            FilterType = AtomicCriterionType.MftDateCreatedLocal
        };

        // MFT write time, named as modification in its header key and filter just like the
        // ordinary write-time pair.
        yield return new ItemListColumnInfo<T>(
            new Guid("{13958F52-27ED-4ACD-BA72-3C3414B170FE}"),
            "Properties_Terms_ColumnHeaderMftFileModificationTimeUtc",
            "MftLastWriteTime",
            m => m.MftLastWriteTimeUtc,
            m => m.MftLastWriteTimeUtc
        )
        {
            MinimumWidth = GetMinimumColumnWidth(),
            FilterType = AtomicCriterionType.MftDateLastModifiedUtc
        };

        // Local MFT write column, sharing the "MftLastWriteTime" literal with its UTC partner.
        yield return new DateColumnInfo<T>(
            new Guid("{5B004402-0910-436C-A228-CDC05B8EDCB8}"),
            "Properties_Terms_ColumnHeaderMftFileModificationTimeLocal",
            "MftLastWriteTime",
            m => new DateInfo(m.DiskId, m.MftLastWriteTime, m.MftLastWriteTimeUtc)
        )
        {
            MinimumWidth = GetMinimumColumnWidth(),
            FilterType = AtomicCriterionType.MftDateLastModifiedLocal
        };

        // MFT access pair. Unlike the ordinary access pair, its criteria use the Mft prefix with
        // DateLastAccessed and its header keys include ColumnHeader.
        yield return new ItemListColumnInfo<T>(
            new Guid("{C55F4706-42D6-42E6-9127-3A6B0D54A483}"),
            "Properties_Terms_ColumnHeaderMftFileAccessTimeUTC",
            "MftLastAccessTime",
            m => m.MftLastAccessTimeUtc,
            m => m.MftLastAccessTimeUtc
        )
        {
            MinimumWidth = GetMinimumColumnWidth(),
            FilterType = AtomicCriterionType.MftDateLastAccessedUtc
        };

        // Local MFT access column; it reads MftLastAccessTime with its UTC value for the DateInfo.
        yield return new DateColumnInfo<T>(
            new Guid("{B8341542-A034-43D3-8C6D-82A086498477}"),
            "Properties_Terms_ColumnHeaderMftFileAccessTimeLocal",
            "MftLastAccessTime",
            m => new DateInfo(m.DiskId, m.MftLastAccessTime, m.MftLastAccessTimeUtc)
        )
        {
            MinimumWidth = GetMinimumColumnWidth(),
            FilterType = AtomicCriterionType.MftDateLastAccessedLocal
        };

        // MFT entry change filters on the MFT metadata-modified criterion, mirroring the ordinary
        // entry-change pair.
        yield return new ItemListColumnInfo<T>(
            new Guid("{378F0424-C44F-46F7-8AC1-A07E7C60DBDA}"),
            "Properties_Terms_ColumnHeaderMftFileEntryChangeTimeUTC",
            "MftLastFileMetadataStatusChange",
            m => m.MftLastFileMetadataStatusChangeUtc,
            m => m.MftLastFileMetadataStatusChangeUtc
        )
        {
            MinimumWidth = GetMinimumColumnWidth(),
            FilterType = AtomicCriterionType.MftDateMetadataLastModifiedUtc
        };

        // The last column yielded; adding a column after it changes nothing about the earlier
        // order.
        yield return new DateColumnInfo<T>(
            new Guid("{E52EF06D-C993-4F23-BEE2-BCA8745F9A70}"),
            "Properties_Terms_ColumnHeaderMftFileEntryChangeTimeLocal",
            "MftLastFileMetadataStatusChange",
            m => new DateInfo(m.DiskId, m.MftLastFileMetadataStatusChange, m.MftLastFileMetadataStatusChangeUtc)
        )
        {
            MinimumWidth = GetMinimumColumnWidth(),
            FilterType = AtomicCriterionType.MftDateMetadataLastModifiedLocal
        };
    }

    /// <summary>
    /// Returns a fixed 110 for every one of the twenty columns. Each column calls it once, so
    /// changing the value here widens or narrows every timestamp column at once.
    /// </summary>
    private static int GetMinimumColumnWidth() { return 110; }
}
