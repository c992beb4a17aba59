/*
 * Reads rows of the DbFile table and turns each into an EvidenceStore holding file size, name,
 * type, mode, directory, timestamps and artifact path. QueryFiles walks the rows in Id order and
 * tags each entry with its position in that order. GetFileAtOffset and FindEntry fetch one row
 * back by position with LIMIT 1 OFFSET. CreateEntry maps every row, and ResolveDirectory prefixes
 * some directories with the source name depending on the file mode.
 */
using Fennetor.Core.DataModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;

internal sealed class DbFileArtifactSource : ProfileRepository
{
    /// <summary>
    /// Ordering by Id keeps positions stable, so an offset recorded during enumeration selects the
    /// same row in SelectAtOffsetQuery when the where clause matches.
    /// </summary>
    private const string SelectQuery = "SELECT Id, OriginProfileId, ParentId, MailId, ConversationId, ContactId, NoteEntryId, SmsEntryId, ProfileId, FileSizeInBytes, FileName, DirectoryName, FileType, ArtifactFileMode, FileCreationTime, FileModificationTime, FileAccessTime, ArtifactPath \r\n            FROM DbFile\r\n            {0}\r\n            ORDER BY Id ASC";

    private const string SelectAtOffsetQuery = "SELECT Id, OriginProfileId, ParentId, MailId, ConversationId, ContactId, NoteEntryId, SmsEntryId, ProfileId, FileSizeInBytes, FileName, DirectoryName, FileType, ArtifactFileMode, FileCreationTime, FileModificationTime, FileAccessTime, ArtifactPath \r\n            FROM DbFile\r\n            {0}\r\n            ORDER BY Id ASC LIMIT 1 OFFSET {1}";

    public DbFileArtifactSource(DbConnection connection, string sourcePath) : base(connection, sourcePath)
    {
    }

    public override string GetTableName()
    {
        return "DbFile";
    }

    public override IEnumerable<EvidenceStore> EnumerateEntries()
    {
        // No where clause or filter is given, so every row is read, and the table name serves as
        // the path.
        return this.QueryFiles(this.GetCurrentProfile(), this.GetTableName(), string.Empty, null);
    }

    private static string BuildQuery(string where)
    {
        string text = SelectQuery;
        string text2;
        // A null or empty where drops the WHERE keyword; for example "FileType = 'x'" gives "...
        // FROM DbFile WHERE FileType = 'x' ORDER BY Id ASC".
        if (string.IsNullOrEmpty(where))
        {
            text2 = "";
        }
        else
        {
            text2 = " WHERE " + where;
        }
        return string.Format(text, text2);
    }

    public EvidenceStore GetFileAtOffset(int offset, ProfileRecord profile, string path, string where)
    {
        EvidenceStore entry = this.ReadEntries(string.Format(SelectAtOffsetQuery, " WHERE " + where, offset), reader => CreateEntry(offset, profile, reader, this)).FirstOrDefault();
        if (entry == null)
        {
            return null;
        }
        entry.Remove(ArtifactKind3.Kind1, path);
        return entry;
    }

    public override EvidenceStore FindEntry(int offset, KeyAbstractionType keyType, string key)
    {
        // Only key type g is handled: the key loads the profile, no where clause is applied, and
        // any other key type gives null.
        if (keyType == KeyAbstractionType.g)
        {
            ProfileRecord profile = base.LoadProfile(key);
            return this.ReadEntries(string.Format(SelectAtOffsetQuery, string.Empty, offset), reader => CreateEntry(offset, profile, reader, this)).FirstOrDefault();
        }
        return null;
    }

    private static EvidenceStore CreateEntry(int offset, ProfileRecord profile, IDataReader reader, DbFileArtifactSource source, Func<IDataReader, bool> filter = null)
    {
        // A rejected row yields null instead of being dropped, so QueryFiles still counts its
        // position.
        if (filter != null && !filter(reader))
        {
            return null;
        }
        ArtifactFileMode mode = (ArtifactFileMode)DataReaderExtensions.GetInt32(reader, "ArtifactFileMode");
        EvidenceStore result = new EvidenceStore { Record = null };
        result.SetInteger(ArtifactKind3.Kind0, offset);
        result.SetInteger(ArtifactKind3.Kind2, profile.GetId());
        result.AddEnum(ArtifactKind3.Kind3, KeyAbstractionType.g);
        result.AddDouble(ArtifactKind3.Kind108, new double?((double)DataReaderExtensions.GetInt64(reader, "FileSizeInBytes")));
        result.SetString(ArtifactKind3.Kind109, DataReaderExtensions.GetString(reader, "FileName"));
        result.SetString(ArtifactKind3.Kind110, source.ResolveDirectory(mode, DataReaderExtensions.GetString(reader, "DirectoryName")));
        result.SetString(ArtifactKind3.Kind111, DataReaderExtensions.GetString(reader, "FileType"));
        result.AddEnum(ArtifactKind3.Kind112, mode);
        result.SetDate(ArtifactKind3.Kind114, DataReaderExtensions.GetUtcDateTime(reader, "FileCreationTime"));
        result.SetDate(ArtifactKind3.Kind113, DataReaderExtensions.GetUtcDateTime(reader, "FileModificationTime"));
        result.SetDate(ArtifactKind3.Kind115, DataReaderExtensions.GetUtcDateTime(reader, "FileAccessTime"));
        result.SetString(ArtifactKind3.Kind4, DataReaderExtensions.GetString(reader, "ArtifactPath"));
        return result;
    }

    public IEnumerable<EvidenceStore> QueryFiles(ProfileRecord profile, string path, string where, Func<IDataReader, bool> filter = null)
    {
        if (profile == null)
        {
            yield break;
        }
        int offset = 0;
        foreach (EvidenceStore entry in this.ReadEntries(BuildQuery(where), reader => CreateEntry(offset, profile, reader, this, filter)))
        {
            // The counter advances for every row, filtered or not, so offsets match positions in
            // the unfiltered query with the same where clause. The lambda captures the variable
            // itself, so each entry's offset depends on when ReadEntries calls it relative to this
            // increment.
            offset++;
            if (entry == null)
            {
                continue;
            }
            entry.Remove(ArtifactKind3.Kind1, path);
            yield return entry;
        }
    }

    private string ResolveDirectory(ArtifactFileMode mode, string directory)
    {
        if (string.IsNullOrEmpty(directory))
        {
            return string.Empty;
        }
        switch ((int)mode)
        {
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 9:
            case 12:
                // For these modes the directory is taken relative to the source, so source S and
                // directory d become S joined to d with the platform separator. Path.Combine
                // returns d unchanged if it is already rooted.
                return Path.Combine(this.GetSourceName(), directory);
            default:
                return directory;
        }
    }
}
