/*
 * Presents the mail folders and messages of profiles in a mail database as a tree of EvidenceStore
 * records, with attachments drawn from a file artifact source. QueryProfiles finds the profiles
 * that own folders and keeps only those the profile database lists with status 2 or 3. Each folder
 * or mail record stores its row position, the profile key, a kind and its parent's position. It
 * also carries a resolver that rebuilds its children on demand through the connector's SummaryView
 * store. GetEntries yields the top level, EnumerateEntries walks the whole tree depth first, and
 * FindEntry rebuilds one record from its kind and row offset.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

internal sealed class MailStore : ProfileRepository
{
    /// <summary>
    /// Lists every folder of one profile, with {0} as the profile id. Ordering by Id keeps a row's
    /// position stable, and the stored indexes and the OFFSET queries rely on that position.
    /// </summary>
    private const string FolderSelect = "SELECT Id, DisplayName, ParentFolderId, ProfileId \r\n            FROM MailFolder \r\n            WHERE ProfileId = {0} \r\n            ORDER BY Id ASC";

    /// <summary>
    /// Same folder list cut to the single row at position {1}, so FindEntry can rebuild the folder
    /// whose index was stored as that position.
    /// </summary>
    private static readonly string FolderSelectAtOffset = "SELECT Id, DisplayName, ParentFolderId, ProfileId \r\n            FROM MailFolder \r\n            WHERE ProfileId = {0} \r\n            ORDER BY Id ASC LIMIT 1 OFFSET {1}";

    /// <summary>
    /// Lists every mail of one profile ordered by Id; callers filter by folder in code rather than
    /// in SQL, so positions match those of mailSelectAtOffset.
    /// </summary>
    private const string MailSelect = "SELECT MailFolderId, ProfileId, Subject, Importance, Id, Sender, Receiver, EMailHeader, BCCAddress, CCAddress, SendToAddress, UtcTime, SenderDate, PlainText, RtfText, HTMLText, ArtifactPath, AttachmentCount\r\n            FROM Mail \r\n            WHERE ProfileId = {0}\r\n            ORDER BY Id ASC";

    /// <summary>
    /// Filter handed to the file artifact source so attachment lookups see only files whose origin
    /// is the given profile id.
    /// </summary>
    private const string OriginProfileFilter = "OriginProfileId = {0}";

    /// <summary>
    /// Single-row counterpart of MailSelect, with {1} as the mail's position in the full Id-ordered
    /// list.
    /// </summary>
    private readonly string mailSelectAtOffset = "SELECT MailFolderId, ProfileId, Subject, Importance, Id, Sender, Receiver, EMailHeader, BCCAddress, CCAddress, SendToAddress, UtcTime, SenderDate, PlainText, RtfText, HTMLText, ArtifactPath, AttachmentCount\r\n            FROM Mail \r\n            WHERE ProfileId = {0}\r\n            ORDER BY Id ASC LIMIT 1 OFFSET {1}";

    /// <summary>
    /// Passed to every resolver and to GetFolderIndex; resolvers reach the store through its
    /// SummaryView rather than through this instance.
    /// </summary>
    private DatabaseConnector connector;
    /// <summary>
    /// Connection holding the MailFolder and Mail tables, as distinct from the profile database
    /// given to the base class.
    /// </summary>
    private DbConnection database;
    private DbFileArtifactSource fileSource;
    private ProfileRecord currentProfile;

    public override ProfileRecord GetCurrentProfile()
    {
        return this.currentProfile;
    }

    public override void SetCurrentProfile(ProfileRecord profile)
    {
        this.currentProfile = profile;
        // Keeps the attachment source on the same profile as this store.
        this.fileSource.SetCurrentProfile(profile);
    }

    public MailStore(DatabaseConnector connector, DbConnection profileDatabase, DbConnection database, string sourceName) : base(profileDatabase, sourceName)
    {
        this.connector = connector;
        this.database = database;
        // Attachments are read through the profile database, not the mail database.
        this.fileSource = new DbFileArtifactSource(profileDatabase, sourceName);
    }

    public override string GetTableName() => "Mail";

    protected override IList<ProfileRecord> QueryProfiles()
    {
        IList<ProfileRecord> profiles;
        Func<IDataReader, ProfileRecord> readProfile = reader => new ProfileRecord(
            DataReaderExtensions.GetInt32(reader, "Id"),
            DataReaderExtensions.GetString(reader, "Path"),
            DataReaderExtensions.GetString(reader, "Hash"),
            DataReaderExtensions.GetInt32(reader, "DataTypeInfoId"));

        // Profile ids come from the mail database first, so only profiles owning at least one
        // folder are returned.
        using (ProfileReader idReader = OpenReader(this.database, "SELECT DISTINCT ProfileId FROM MailFolder"))
        {
            IList<int> ids = new List<int>();
            while (idReader.TryRead<int>(reader => DataReaderExtensions.GetInt32(reader, "ProfileId"), out int id))
            {
                ids.Add(id);
            }

            // With no ids the IN list would be empty, so the profile query is skipped and an empty
            // list returned.
            if (ids.Any<int>())
            {
                using (ProfileReader profileReader = this.CreateReader(string.Format("SELECT Id, Path, Hash, DataTypeInfoId FROM Profile WHERE ID in ({0}) AND (Status = 2 OR Status = 3)", (object)string.Join<int>(",", ids))))
                {
                    IList<ProfileRecord> found = new List<ProfileRecord>();
                    while (profileReader.TryRead<ProfileRecord>(readProfile, out ProfileRecord profile))
                    {
                        found.Add(profile);
                    }

                    profiles = found;
                }
            }
            else
            {
                profiles = new List<ProfileRecord>();
            }
        }

        return profiles;
    }

    /// <summary>
    /// Builds a folder record from the current row, or returns null when the filter rejects the
    /// row; index is the row's position in the profile's full folder list and parentIndex is the
    /// position of its parent.
    /// </summary>
    private static EvidenceStore CreateFolder(int index, int parentIndex, ProfileRecord profile, IDataReader reader, Func<IDataReader, bool> filter = null)
    {
        if (filter != null && !filter(reader))
        {
            return null;
        }

        EvidenceStore folder = new EvidenceStore { Record = RecordQueries.GetRecord(profile.GetDataTypeId()) };
        folder.AddInteger(ArtifactKind3.Kind0, index);
        folder.SetString(ArtifactKind3.Kind2, profile.GetKey());
        folder.AddEnum(ArtifactKind3.Kind3, KeyAbstractionType.MailFolder);
        folder.AddInteger(ArtifactKind3.Kind17, parentIndex);
        folder.SetString(ArtifactKind3.Kind18, DataReaderExtensions.GetString(reader, "DisplayName"));
        int folderId = DataReaderExtensions.GetInt32(reader, "Id");
        // The resolver re-queries lazily, each call listing the folders and mails whose parent is
        // this folder's Id.
        folder.SetResolver(databases => EnumerateFolders(databases, folder, folderId));
        return folder;
    }

    private static bool IsParentFolder(IDataReader reader, int folderId) => DataReaderExtensions.GetInt32(reader, "ParentFolderId") == folderId;

    /// <summary>
    /// Yields the direct child folders, then the direct mails, of the folder whose Id is parentId
    /// (0 for the top level), and gives each the parent's Kind0 value as its parent index. It
    /// yields nothing when the parent lacks an index or key, or when the key names no profile.
    /// </summary>
    private static IEnumerable<EvidenceStore> EnumerateFolders(DatabaseConnector databases, EvidenceStore parent, int parentId = 0)
    {
        if (!parent.TryGetInteger(ArtifactKind3.Kind0, out int parentIndex))
        {
            yield break;
        }

        if (!parent.TryGetString(ArtifactKind3.Kind2, out string key))
        {
            yield break;
        }

        MailStore store = databases.SummaryView;
        ProfileRecord profile = store.LoadProfile(key);
        if (profile == null)
        {
            yield break;
        }

        int folderIndex = 0;
        string folderQuery = string.Format(FolderSelect, (object)profile.GetId());
        // Every folder row is read and filtered in code, and the counter advances for rejected
        // rows too. If the factory runs once per row as the loop advances, each folder's index is
        // its offset in FolderSelect. Example: for rows with Ids 5, 6 and 7 where only 7 is a
        // child, that child gets index 2.
        foreach (EvidenceStore folder in EnumerateRows(store, store.database, folderQuery, reader => CreateFolder(folderIndex, parentIndex, profile, reader, row => IsParentFolder(row, parentId))))
        {
            folderIndex++;
            if (folder != null)
            {
                yield return folder;
            }
        }

        int mailIndex = 0;
        string mailQuery = string.Format(MailSelect, (object)profile.GetId());
        // Mails are positioned the same way: mailIndex counts all mails of the profile, not only
        // this folder's.
        foreach (EvidenceStore mail in EnumerateRows(store, store.database, mailQuery, reader => CreateMail(mailIndex, parentIndex, profile, reader, parentId)))
        {
            mailIndex++;
            if (mail != null)
            {
                yield return mail;
            }
        }
    }

    /// <summary>
    /// A negative folderId turns off the folder check, as FindEntry needs; otherwise rows from
    /// other folders give null.
    /// </summary>
    private static EvidenceStore CreateMail(int index, int folderIndex, ProfileRecord profile, IDataReader reader, int folderId = -1)
    {
        if (folderId >= 0 && DataReaderExtensions.GetInt32(reader, "MailFolderId") != folderId)
        {
            return null;
        }

        EvidenceStore mail = new EvidenceStore { Record = RecordQueries.GetRecord(profile.GetDataTypeId()) };
        mail.AddInteger(ArtifactKind3.Kind0, index);
        mail.SetString(ArtifactKind3.Kind2, profile.GetKey());
        mail.AddEnum(ArtifactKind3.Kind3, KeyAbstractionType.Mail);
        mail.AddInteger(ArtifactKind3.Kind16, folderIndex);
        mail.AddInteger(ArtifactKind3.Kind19, DataReaderExtensions.GetInt32(reader, "Importance"));
        mail.SetString(ArtifactKind3.Kind20, DataReaderExtensions.GetString(reader, "Subject"));
        mail.SetString(ArtifactKind3.Kind21, DataReaderExtensions.GetString(reader, "Sender"));
        mail.SetString(ArtifactKind3.Kind22, DataReaderExtensions.GetString(reader, "Receiver"));
        mail.SetString(ArtifactKind3.Kind23, DataReaderExtensions.GetString(reader, "EMailHeader"));
        mail.SetString(ArtifactKind3.Kind24, DataReaderExtensions.GetString(reader, "BCCAddress"));
        mail.SetString(ArtifactKind3.Kind25, DataReaderExtensions.GetString(reader, "CCAddress"));
        mail.SetString(ArtifactKind3.Kind26, DataReaderExtensions.GetString(reader, "SendToAddress"));
        mail.SetDate(ArtifactKind3.Kind27, DataReaderExtensions.GetUtcDateTime(reader, "UtcTime"));
        mail.SetDate(ArtifactKind3.Kind28, DataReaderExtensions.GetUtcDateTime(reader, "SenderDate"));
        mail.SetString(ArtifactKind3.Kind29, DataReaderExtensions.GetString(reader, "PlainText"));
        mail.SetString(ArtifactKind3.Kind30, DataReaderExtensions.GetString(reader, "RtfText"));
        mail.SetString(ArtifactKind3.Kind31, DataReaderExtensions.GetString(reader, "HTMLText"));
        mail.SetString(ArtifactKind3.Kind4, DataReaderExtensions.GetString(reader, "ArtifactPath"));

        int attachmentCount = DataReaderExtensions.GetInt32(reader, "AttachmentCount");
        // Only mails that report attachments get a resolver, so a mail with zero attachments is a
        // leaf.
        if (attachmentCount > 0)
        {
            int mailId = DataReaderExtensions.GetInt32(reader, "Id");
            mail.AddInteger(ArtifactKind3.Kind15, attachmentCount);
            mail.SetResolver(databases => EnumerateMailFiles(profile, databases, mailId));
        }

        return mail;
    }

    private static bool HasMailId(IDataReader reader, int mailId) => DataReaderExtensions.GetInt32(reader, "MailId") == mailId;

    /// <summary>
    /// Lists the Mail table's file artifacts that originate from the profile and whose MailId
    /// column matches this mail.
    /// </summary>
    private static IEnumerable<EvidenceStore> EnumerateMailFiles(ProfileRecord profile, DatabaseConnector databases, int mailId)
    {
        MailStore store = databases.SummaryView;
        foreach (EvidenceStore file in store.fileSource.QueryFiles(profile, store.GetTableName(), string.Format(OriginProfileFilter, (object)profile.GetId()), reader => HasMailId(reader, mailId)))
        {
            yield return file;
        }
    }

    private static bool HasId(IDataReader reader, int id) => DataReaderExtensions.GetInt32(reader, "Id") == id;

    /// <summary>
    /// Turns a folder Id into that folder's position in the profile's Id-ordered folder list by
    /// scanning the list. Id 0 stands for the top level and maps to 0; an Id that is not found
    /// gives -1.
    /// </summary>
    private static int GetFolderIndex(DatabaseConnector databases, ProfileRecord profile, int folderId)
    {
        if (folderId == 0)
        {
            return 0;
        }

        MailStore store = databases.SummaryView;
        string query = string.Format(FolderSelect, (object)profile.GetId());
        int index = 0;
        // The parent index is not needed here, hence -1; only the matching row's Kind0 is read.
        foreach (EvidenceStore folder in EnumerateRows(store, store.database, query, reader => CreateFolder(index, -1, profile, reader, row => HasId(row, folderId))))
        {
            index++;
            if (folder != null)
            {
                folder.TryGetInteger(ArtifactKind3.Kind0, out int found);
                return found;
            }
        }

        return -1;
    }

    /// <summary>
    /// Rebuilds one record from its kind, its row offset and the profile key, where offset is the
    /// position stored in Kind0. Kinds other than folder, mail and attachment give null.
    /// </summary>
    public override EvidenceStore FindEntry(int offset, KeyAbstractionType type, string key)
    {
        ProfileRecord profile = this.LoadProfile(key);

        if (type == KeyAbstractionType.MailFolder)
        {
            // The parent position is recomputed by a further scan of the folders, because the
            // single-row query only carries the parent's Id.
            return EnumerateRows(this, this.database, string.Format(FolderSelectAtOffset, (object)profile.GetId(), (object)offset), reader => CreateFolder(offset, GetFolderIndex(this.connector, profile, DataReaderExtensions.GetInt32(reader, "ParentFolderId")), profile, reader, null)).FirstOrDefault<EvidenceStore>();
        }

        if (type == KeyAbstractionType.Mail)
        {
            // -1 disables the folder filter, since the row is already chosen by offset alone.
            return EnumerateRows(this, this.database, string.Format(this.mailSelectAtOffset, (object)profile.GetId(), (object)offset), reader => CreateMail(offset, GetFolderIndex(this.connector, profile, DataReaderExtensions.GetInt32(reader, "MailFolderId")), profile, reader, -1)).FirstOrDefault<EvidenceStore>();
        }

        if (type == KeyAbstractionType.MailAttachment)
        {
            return this.fileSource.GetFileAtOffset(offset, profile, this.GetTableName(), string.Format(OriginProfileFilter, (object)profile.GetId()));
        }

        return null;
    }

    public override IEnumerable<EvidenceStore> GetEntries()
    {
        if (this.GetCurrentProfile() == null)
        {
            yield break;
        }

        // A synthetic root with index 0 and the current profile's key; it is never yielded and
        // only drives EnumerateFolders with parentId 0.
        EvidenceStore root = new EvidenceStore();
        root.AddInteger(ArtifactKind3.Kind0, 0);
        root.SetString(ArtifactKind3.Kind2, this.GetCurrentProfile().GetKey());
        foreach (EvidenceStore entry in EnumerateFolders(this.connector, root, 0))
        {
            yield return entry;
        }
    }

    /// <summary>
    /// Walks depth first, yielding each child before its descendants. Every resolver call re-runs
    /// its queries, so each folder costs a folder scan and a mail scan, and each mail with
    /// attachments costs a file query.
    /// </summary>
    private IEnumerable<EvidenceStore> EnumerateChildren(EvidenceStore item)
    {
        if (item.GetResolver() == null)
        {
            yield break;
        }

        foreach (EvidenceStore child in item.GetResolver()(this.connector))
        {
            yield return child;
            foreach (EvidenceStore descendant in this.EnumerateChildren(child))
            {
                yield return descendant;
            }
        }
    }

    /// <summary>
    /// Flattens the whole tree for the current profile, yielding each top-level entry followed by
    /// all its descendants.
    /// </summary>
    public override IEnumerable<EvidenceStore> EnumerateEntries()
    {
        if (this.GetCurrentProfile() == null)
        {
            yield break;
        }

        foreach (EvidenceStore entry in this.GetEntries())
        {
            yield return entry;
            foreach (EvidenceStore child in this.EnumerateChildren(entry))
            {
                yield return child;
            }
        }
    }
}
