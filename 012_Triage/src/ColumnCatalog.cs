/*
 * Builds column definitions for an item list: for file entries, a UTC and a local column per
 * file-system timestamp, and for any hash-bearing entry type, MD5, SHA1 and SHA256 columns. Each
 * column pairs a fixed Guid with a header resource key, a property name, value selectors, a
 * minimum width and a filter criterion. Both builders are iterators, so columns are created only
 * as the caller enumerates, and each new enumeration creates new column objects. The UTC time
 * columns cast every entry straight to the UTC interface. The local time columns go through
 * SelectIfComplete, which gives a default DateInfo for any entry that is not a CompleteFileEntry.
 */
using System;
using System.Collections.Generic;
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Forms.MainForm;
using EvidenceCenter.Ui.Controller.Filters;

/// <summary>
/// Stateless catalog; every call returns new column objects, so callers may change a returned
/// column without touching other callers' columns.
/// </summary>
public static class ColumnCatalog
{
    /// <summary>
    /// The time columns below set the literal 110 rather than reading this constant, and the hash
    /// columns use 100, so changing this value alone changes none of the columns built here.
    /// </summary>
    public const int DefaultMinimumWidth = 110;

    /// <summary>
    /// Yields 20 columns, ten timestamps each as a UTC column followed by its local column. Six are
    /// the plain file timestamps (creation, modification, access, entry change, backup, deletion)
    /// and four are their Mft counterparts (deletion and backup have none). Callers that rely on
    /// position get this exact order.
    /// </summary>
    public static IEnumerable<ItemListColumnInfo<FileEntry>> GetTimeColumns()
    {
        // The same UTC property is passed as both selectors, so both views of the column show the
        // same value. The explicit cast means an entry that does not implement
        // IFileSystemUtcDateTimeInfo throws InvalidCastException when the column reads it.
        ItemListColumnInfo<FileEntry> creationTimeUtcColumn = new ItemListColumnInfo<FileEntry>(new Guid("{B46AB741-5412-4509-8F02-D099F7F1A81A}"), "Properties_Terms_ColumnHeaderFileCreationTimeUtc", "CreationTime",
            entry => ((IFileSystemUtcDateTimeInfo)entry).CreationTimeUtc,
            entry => ((IFileSystemUtcDateTimeInfo)entry).CreationTimeUtc)
        {
            MinimumWidth = 110
        };
        ((ItemListColumnInfoBase)creationTimeUtcColumn).FilterType = AtomicCriterionType.FileCreationTimeUtc;
        // Execution pauses here until the caller asks for the next item, so a caller that takes
        // only the first column never builds any of the others.
        yield return creationTimeUtcColumn;
        // The local column builds a DateInfo from the entry's DiskId, local time and UTC time,
        // plus an empty string. Unlike the UTC column it cannot throw on a plain FileEntry,
        // because SelectIfComplete returns default instead.
        yield return new DateColumnInfo<FileEntry>(new Guid("{61A47010-9273-49CB-9781-C10939B4917E}"), "Properties_Terms_ColumnHeaderFileCreationTimeLocal", "CreationTime",
            entry => SelectIfComplete(entry, complete => new DateInfo(((IFileSystemCompleteDateTimeInfo)complete).DiskId, ((IFileSystemLocalDateTimeInfo)complete).CreationTime, ((IFileSystemUtcDateTimeInfo)complete).CreationTimeUtc, "")))
        {
            MinimumWidth = 110,
            FilterType = AtomicCriterionType.FileCreationTimeLocal
        };
        // Shares the "LastWriteTime" property name with the local column at 37; the two are told
        // apart by Guid and by FilterType.
        ItemListColumnInfo<FileEntry> modificationTimeUtcColumn = new ItemListColumnInfo<FileEntry>(new Guid("{FAE64223-A8DD-4A21-884B-1C405339322E}"), "Properties_Terms_ColumnHeaderFileModificationTimeUtc", "LastWriteTime",
            entry => ((IFileSystemUtcDateTimeInfo)entry).LastWriteTimeUtc,
            entry => ((IFileSystemUtcDateTimeInfo)entry).LastWriteTimeUtc)
        {
            MinimumWidth = 110
        };
        ((ItemListColumnInfoBase)modificationTimeUtcColumn).FilterType = AtomicCriterionType.FileModificationTimeUtc;
        yield return modificationTimeUtcColumn;
        yield return new DateColumnInfo<FileEntry>(new Guid("{63D7805B-6DD0-4023-82AA-59D29037EF2C}"), "Properties_Terms_ColumnHeaderFileModificationTimeLocal", "LastWriteTime",
            entry => SelectIfComplete(entry, complete => new DateInfo(((IFileSystemCompleteDateTimeInfo)complete).DiskId, ((IFileSystemLocalDateTimeInfo)complete).LastWriteTime, ((IFileSystemUtcDateTimeInfo)complete).LastWriteTimeUtc, "")))
        {
            MinimumWidth = 110,
            FilterType = AtomicCriterionType.FileModificationTimeLocal
        };
        // The access-time header keys lack the "ColumnHeader" part used by the other time columns,
        // so their resource lookups use these exact strings.
        ItemListColumnInfo<FileEntry> accessTimeUtcColumn = new ItemListColumnInfo<FileEntry>(new Guid("{47EA9B7B-D5BC-4F6B-852B-AFCE4E942995}"), "Properties_Terms_AccessTimeUtc", "LastAccessTime",
            entry => ((IFileSystemUtcDateTimeInfo)entry).LastAccessTimeUtc,
            entry => ((IFileSystemUtcDateTimeInfo)entry).LastAccessTimeUtc)
        {
            MinimumWidth = 110
        };
        ((ItemListColumnInfoBase)accessTimeUtcColumn).FilterType = AtomicCriterionType.FileAccessTimeUtc;
        yield return accessTimeUtcColumn;
        yield return new DateColumnInfo<FileEntry>(new Guid("{AEDE8420-F5F7-4B63-B1A9-92A3B124C230}"), "Properties_Terms_AccessTimeLocal", "LastAccessTime",
            entry => SelectIfComplete(entry, complete => new DateInfo(((IFileSystemCompleteDateTimeInfo)complete).DiskId, ((IFileSystemLocalDateTimeInfo)complete).LastAccessTime, ((IFileSystemUtcDateTimeInfo)complete).LastAccessTimeUtc, "")))
        {
            MinimumWidth = 110,
            FilterType = AtomicCriterionType.FileAccessTimeLocal
        };
        // The entry-change timestamp maps to the property name "LastMetaStatusChange" while the
        // values come from LastFileMetadataStatusChangeUtc.
        ItemListColumnInfo<FileEntry> entryChangeTimeUtcColumn = new ItemListColumnInfo<FileEntry>(new Guid("{63C00E1A-AE2F-46DF-8FD1-93DF311CD513}"), "Properties_Terms_ColumnHeaderFileEntryChangeTimeUTC", "LastMetaStatusChange",
            entry => ((IFileSystemUtcDateTimeInfo)entry).LastFileMetadataStatusChangeUtc,
            entry => ((IFileSystemUtcDateTimeInfo)entry).LastFileMetadataStatusChangeUtc)
        {
            MinimumWidth = 110
        };
        ((ItemListColumnInfoBase)entryChangeTimeUtcColumn).FilterType = AtomicCriterionType.FileEntryChangeTimeUtc;
        yield return entryChangeTimeUtcColumn;
        // From this column on, the local value is read through IFileSystemCustomLocalDateTimeInfo
        // instead of IFileSystemLocalDateTimeInfo. Both casts apply to the same CompleteFileEntry,
        // which must implement each interface used here.
        yield return new DateColumnInfo<FileEntry>(new Guid("{930CC681-A1A4-403B-894E-6BB8F68B45FE}"), "Properties_Terms_ColumnHeaderFileEntryChangeTimeLocal", "LastMetaStatusChange",
            entry => SelectIfComplete(entry, complete => new DateInfo(((IFileSystemCompleteDateTimeInfo)complete).DiskId, ((IFileSystemCustomLocalDateTimeInfo)complete).LastFileMetadataStatusChange, ((IFileSystemUtcDateTimeInfo)complete).LastFileMetadataStatusChangeUtc, "")))
        {
            MinimumWidth = 110,
            FilterType = AtomicCriterionType.FileEntryChangeTimeLocal
        };
        // The backup pair follows the same UTC/local pattern; its local value comes from the
        // custom local interface's BackupTime.
        ItemListColumnInfo<FileEntry> backupTimeUtcColumn = new ItemListColumnInfo<FileEntry>(new Guid("{DBD9B61F-632F-410E-9CA4-CE000B80EACD}"), "Properties_Terms_ColumnHeaderFileBackupTimeUTC", "BackupTime",
            entry => ((IFileSystemUtcDateTimeInfo)entry).BackupTimeUtc,
            entry => ((IFileSystemUtcDateTimeInfo)entry).BackupTimeUtc)
        {
            MinimumWidth = 110
        };
        ((ItemListColumnInfoBase)backupTimeUtcColumn).FilterType = AtomicCriterionType.FileBackupTimeUtc;
        yield return backupTimeUtcColumn;
        yield return new DateColumnInfo<FileEntry>(new Guid("{7AC363C8-259D-4116-9D65-EF5B48BA5B99}"), "Properties_Terms_ColumnHeaderFileBackupTimeLocal", "BackupTime",
            entry => SelectIfComplete(entry, complete => new DateInfo(((IFileSystemCompleteDateTimeInfo)complete).DiskId, ((IFileSystemCustomLocalDateTimeInfo)complete).BackupTime, ((IFileSystemUtcDateTimeInfo)complete).BackupTimeUtc, "")))
        {
            MinimumWidth = 110,
            FilterType = AtomicCriterionType.FileBackupTimeLocal
        };
        // The deletion pair likewise reads its local value from the custom local interface.
        ItemListColumnInfo<FileEntry> deletionTimeUtcColumn = new ItemListColumnInfo<FileEntry>(new Guid("{061EE16F-7E6F-42B5-B7EB-124107CD8D66}"), "Properties_Terms_ColumnHeaderFileDeletionTimeUTC", "DeletionTime",
            entry => ((IFileSystemUtcDateTimeInfo)entry).DeletionTimeUtc,
            entry => ((IFileSystemUtcDateTimeInfo)entry).DeletionTimeUtc)
        {
            MinimumWidth = 110
        };
        ((ItemListColumnInfoBase)deletionTimeUtcColumn).FilterType = AtomicCriterionType.FileDeletionTimeUtc;
        yield return deletionTimeUtcColumn;
        yield return new DateColumnInfo<FileEntry>(new Guid("{F87F10F3-02FC-4A6A-B7EB-FA6C8DA7689A}"), "Properties_Terms_ColumnHeaderFileDeletionTimeLocal", "DeletionTime",
            entry => SelectIfComplete(entry, complete => new DateInfo(((IFileSystemCompleteDateTimeInfo)complete).DiskId, ((IFileSystemCustomLocalDateTimeInfo)complete).DeletionTime, ((IFileSystemUtcDateTimeInfo)complete).DeletionTimeUtc, "")))
        {
            MinimumWidth = 110,
            FilterType = AtomicCriterionType.FileDeletionTimeLocal
        };
        // The Mft group repeats four timestamps with Mft-prefixed properties, header keys and
        // filter criteria, giving each its own Guid.
        ItemListColumnInfo<FileEntry> mftCreationTimeUtcColumn = new ItemListColumnInfo<FileEntry>(new Guid("{558B7747-6446-4CB7-ADEB-F59E0A711728}"), "Properties_Terms_ColumnHeaderMftFileCreationTimeUtc", "MftCreationTime",
            entry => ((IFileSystemUtcDateTimeInfo)entry).MftCreationTimeUtc,
            entry => ((IFileSystemUtcDateTimeInfo)entry).MftCreationTimeUtc)
        {
            MinimumWidth = 110
        };
        ((ItemListColumnInfoBase)mftCreationTimeUtcColumn).FilterType = AtomicCriterionType.MftFileCreationTimeUtc;
        yield return mftCreationTimeUtcColumn;
        // As with the plain columns, the local Mft value is paired with its Mft UTC counterpart in
        // one DateInfo, so both times travel together.
        yield return new DateColumnInfo<FileEntry>(new Guid("{F72C3424-EFF2-4E61-96E6-8490795389E0}"), "Properties_Terms_ColumnHeaderMftFileCreationTimeLocal", "MftCreationTime",
            entry => SelectIfComplete(entry, complete => new DateInfo(((IFileSystemCompleteDateTimeInfo)complete).DiskId, ((IFileSystemCustomLocalDateTimeInfo)complete).MftCreationTime, ((IFileSystemUtcDateTimeInfo)complete).MftCreationTimeUtc, "")))
        {
            MinimumWidth = 110,
            FilterType = AtomicCriterionType.MftFileCreationTimeLocal
        };
        ItemListColumnInfo<FileEntry> mftModificationTimeUtcColumn = new ItemListColumnInfo<FileEntry>(new Guid("{13958F52-27ED-4ACD-BA72-3C3414B170FE}"), "Properties_Terms_ColumnHeaderMftFileModificationTimeUtc", "MftLastWriteTime",
            entry => ((IFileSystemUtcDateTimeInfo)entry).MftLastWriteTimeUtc,
            entry => ((IFileSystemUtcDateTimeInfo)entry).MftLastWriteTimeUtc)
        {
            MinimumWidth = 110
        };
        ((ItemListColumnInfoBase)mftModificationTimeUtcColumn).FilterType = AtomicCriterionType.MftFileModificationTimeUtc;
        yield return mftModificationTimeUtcColumn;
        yield return new DateColumnInfo<FileEntry>(new Guid("{5B004402-0910-436C-A228-CDC05B8EDCB8}"), "Properties_Terms_ColumnHeaderMftFileModificationTimeLocal", "MftLastWriteTime",
            entry => SelectIfComplete(entry, complete => new DateInfo(((IFileSystemCompleteDateTimeInfo)complete).DiskId, ((IFileSystemCustomLocalDateTimeInfo)complete).MftLastWriteTime, ((IFileSystemUtcDateTimeInfo)complete).MftLastWriteTimeUtc, "")))
        {
            MinimumWidth = 110,
            FilterType = AtomicCriterionType.MftFileModificationTimeLocal
        };
        ItemListColumnInfo<FileEntry> mftAccessTimeUtcColumn = new ItemListColumnInfo<FileEntry>(new Guid("{C55F4706-42D6-42E6-9127-3A6B0D54A483}"), "Properties_Terms_ColumnHeaderMftFileAccessTimeUTC", "MftLastAccessTime",
            entry => ((IFileSystemUtcDateTimeInfo)entry).MftLastAccessTimeUtc,
            entry => ((IFileSystemUtcDateTimeInfo)entry).MftLastAccessTimeUtc)
        {
            MinimumWidth = 110
        };
        ((ItemListColumnInfoBase)mftAccessTimeUtcColumn).FilterType = AtomicCriterionType.MftFileAccessTimeUtc;
        yield return mftAccessTimeUtcColumn;
        yield return new DateColumnInfo<FileEntry>(new Guid("{B8341542-A034-43D3-8C6D-82A086498477}"), "Properties_Terms_ColumnHeaderMftFileAccessTimeLocal", "MftLastAccessTime",
            entry => SelectIfComplete(entry, complete => new DateInfo(((IFileSystemCompleteDateTimeInfo)complete).DiskId, ((IFileSystemCustomLocalDateTimeInfo)complete).MftLastAccessTime, ((IFileSystemUtcDateTimeInfo)complete).MftLastAccessTimeUtc, "")))
        {
            MinimumWidth = 110,
            FilterType = AtomicCriterionType.MftFileAccessTimeLocal
        };
        ItemListColumnInfo<FileEntry> mftEntryChangeTimeUtcColumn = new ItemListColumnInfo<FileEntry>(new Guid("{378F0424-C44F-46F7-8AC1-A07E7C60DBDA}"), "Properties_Terms_ColumnHeaderMftFileEntryChangeTimeUTC", "MftLastMetaStatusChange",
            entry => ((IFileSystemUtcDateTimeInfo)entry).MftLastFileMetadataStatusChangeUtc,
            entry => ((IFileSystemUtcDateTimeInfo)entry).MftLastFileMetadataStatusChangeUtc)
        {
            MinimumWidth = 110
        };
        ((ItemListColumnInfoBase)mftEntryChangeTimeUtcColumn).FilterType = AtomicCriterionType.MftFileEntryChangeTimeUtc;
        yield return mftEntryChangeTimeUtcColumn;
        // Last column yielded; after it the iterator ends and enumeration stops with 20 items.
        yield return new DateColumnInfo<FileEntry>(new Guid("{E52EF06D-C993-4F23-BEE2-BCA8745F9A70}"), "Properties_Terms_ColumnHeaderMftFileEntryChangeTimeLocal", "MftLastMetaStatusChange",
            entry => SelectIfComplete(entry, complete => new DateInfo(((IFileSystemCompleteDateTimeInfo)complete).DiskId, ((IFileSystemCustomLocalDateTimeInfo)complete).MftLastFileMetadataStatusChange, ((IFileSystemUtcDateTimeInfo)complete).MftLastFileMetadataStatusChangeUtc, "")))
        {
            MinimumWidth = 110,
            FilterType = AtomicCriterionType.MftFileEntryChangeTimeLocal
        };
    }

    /// <summary>
    /// Yields three columns for any T that implements IHashEntry, in the order MD5, SHA1, SHA256.
    /// The optional formatter changes only the displayed text, and the flag chooses which family of
    /// filter criteria the columns use.
    /// </summary>
    public static IEnumerable<ItemListColumnInfo<T>> GetHashColumns<T>(Func<T, string, string> valueFormatter = null, bool useAlternativeFilters = false) where T : IHashEntry
    {
        // A null formatter becomes an identity function, so the hash shows unchanged; for example,
        // an Md5 of "d41d" is displayed as "d41d". A supplied formatter receives the entry as
        // well, so its output may depend on other entry data.
        Func<T, string, string> formatter = valueFormatter ?? ((entry, value) => value);
        // Only the first selector goes through the formatter; the second always reads the raw
        // hash, so formatting never alters that value.
        ItemListColumnInfo<T> md5Column = new ItemListColumnInfo<T>(new Guid("{F6A76F33-867F-46D7-B24E-387A29D28BF1}"), "MD5", "Md5", entry => formatter(entry, entry.Md5), entry => entry.Md5)
        {
            MinimumWidth = 100
        };
        ((ItemListColumnInfoBase)md5Column).FilterType = (useAlternativeFilters ? AtomicCriterionType.AlternativeMd5 : AtomicCriterionType.Md5);
        // When useAlternativeFilters is true each hash column gets its Alternative criterion,
        // otherwise the plain one; the flag applies to all three columns alike.
        yield return md5Column;
        // SHA1 uses the same width, formatter and filter choice as MD5, differing only in Guid,
        // header, property and criterion.
        ItemListColumnInfo<T> sha1Column = new ItemListColumnInfo<T>(new Guid("{777FD465-FC23-41B9-8033-2B81A643517D}"), "SHA1", "Sha1", entry => formatter(entry, entry.Sha1), entry => entry.Sha1)
        {
            MinimumWidth = 100
        };
        ((ItemListColumnInfoBase)sha1Column).FilterType = (useAlternativeFilters ? AtomicCriterionType.AlternativeSha1 : AtomicCriterionType.Sha1);
        yield return sha1Column;
        // SHA256 repeats the pattern; the lambdas capture formatter, so all three columns share
        // the one delegate chosen above.
        ItemListColumnInfo<T> sha256Column = new ItemListColumnInfo<T>(new Guid("{2BB8D627-01C8-477F-97E8-E37B2B7F782B}"), "SHA256", "Sha256", entry => formatter(entry, entry.Sha256), entry => entry.Sha256)
        {
            MinimumWidth = 100
        };
        ((ItemListColumnInfoBase)sha256Column).FilterType = (useAlternativeFilters ? AtomicCriterionType.AlternativeSha256 : AtomicCriterionType.Sha256);
        yield return sha256Column;
    }

    /// <summary>
    /// Runs the selector only on entries that are CompleteFileEntry instances; the local time
    /// columns depend on this because only complete entries are cast to the DiskId and local-time
    /// interfaces.
    /// </summary>
    private static TResult SelectIfComplete<TResult>(IKeyAbstraction entry, Func<CompleteFileEntry, TResult> selector)
    {
        // A null entry fails this type test as well, so null also falls through to the default
        // result instead of reaching the selector.
        if (entry is CompleteFileEntry completeEntry)
        {
            return selector(completeEntry);
        }

        // Returns default(TResult) for an incomplete or null entry: null when TResult is a
        // reference type, a zeroed value when it is a struct.
        return default;
    }
}
