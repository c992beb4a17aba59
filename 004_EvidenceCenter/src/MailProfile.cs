/*
 * Queues mail files found for this profile and writes them to the main database in one batch. It
 * also handles deleting the profile's data from both the main database and the mail database.
 * CreateMimeFile puts each new file in a queue. SaveHistory or SaveInTransaction then takes the
 * whole queue under a lock, sets each file's profile id and disk id, and saves the files as one
 * collection. Deletion runs one transaction on the main database, then one on the mail database,
 * and both walk the top-level mail folders. EML and MSG profiles count as present on disk without
 * a check, and users see them only when files are stored for them.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using Fennetor.IO;
using EvidenceCenter.Analyzers;
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel.Interfaces;

public sealed class MailProfile : Profile, IMailProfile, IMailClientProvider, IKeyAbstraction, IProfile, Fennetor.Core.DataModel.Profile.IProfile
{
    public override int ProfileTypeId
    {
        get { return 3; }
    }

    public override HistoryType HistoryType { get { return HistoryType.Mail; } }

    public MailClientType MailClientType
    {
        // ClientTypeId is kept as an int in the base class, so any int casts through this
        // property, including values that are not members of the enum.
        get { return (MailClientType)ClientTypeId; }
        set { base.ClientTypeId = (int)value; }
    }

    public MailProfile() { }

    /// <summary>
    /// Chains to the diskId overload with an empty path, then sets IsCarved.
    /// </summary>
    public MailProfile(MailClientType mailClientType, int clientTypeId, string name, bool isCarved = false)
        : this(mailClientType, clientTypeId, string.Empty, name)
    {
        IsCarved = isCarved;
    }

    /// <summary>
    /// The name defaults to the display name for the client type.
    /// </summary>
    public MailProfile(MailClientType mailClientType, int clientTypeId)
        : this(mailClientType, clientTypeId, string.Empty, MailClientNames.GetDisplayName(mailClientType))
    {
    }

    public MailProfile(MailClientType mailClientType, IProfileSearchStrategy disk, string path, string name)
        : base(disk, path, name)
    {
        // Setting the type writes ClientTypeId in the base after base construction.
        MailClientType = mailClientType;
    }

    public MailProfile(MailClientType mailClientType, int diskId, string path, string name)
        : base(diskId, path, name)
    {
        MailClientType = mailClientType;
    }

    /// <summary>
    /// No mail-specific columns are read; the same instance is returned.
    /// </summary>
    protected override Profile InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
        return this;
    }

    /// <summary>
    /// True only for EML and MSG; every other mail client type returns false.
    /// </summary>
    public static bool IsMailClientId(int clientTypeId)
    {
        return Supported((MailClientType)clientTypeId);
    }

    private static bool Supported(MailClientType mailClientType)
    {
        return mailClientType == MailClientType.EML ||
               mailClientType == MailClientType.MSG;
    }

    public override bool ExistsOnDisk()
    {
        // Single-file mail types skip the base disk check.
        if (Supported(MailClientType))
            return true;
        return base.ExistsOnDisk();
    }

    public override bool IsVisibleToTheUser
    {
        get
        {
            // For EML and MSG, FilesCount runs a count query each time this is read; all other
            // types are always visible.
            if (IsMailClientId(ClientTypeId))
                return FilesCount > 0;
            return true;
        }
    }

    /// <summary>
    /// Each access fetches the session again from AppServices, so the session is never cached here.
    /// </summary>
    private static IDatabaseSession MainDbInstance
    {
        get { return AppServices.GetPrimaryFilter(); }
    }

    private static SqlExpressionBuilder MainSqlExpression
    {
        get { return MainDbInstance.SqlExpression; }
    }

    private static IDatabaseSession MailDbInstance
    {
        get { return AppServices.GetMediaFilter(); }
    }

    private static SqlExpressionBuilder MailSqlExpression
    {
        get { return MailDbInstance.SqlExpression; }
    }

    public override void BeforeDelete()
    {
        base.BeforeDelete();
        // Removes the DbFile rows whose ProfileId matches this profile.
        MainDbInstance.ModelHelper.DeleteByKeys("DbFile", "ProfileId", new[] { this });
    }

    /// <summary>
    /// Not readonly, because SaveFiles swaps in a fresh queue with Interlocked.Exchange.
    /// </summary>
    private ConcurrentQueue<MimeFile> toBeSaved = new ConcurrentQueue<MimeFile>();

    /// <summary>
    /// Enqueue and swap share this lock, so a file can't be added to a queue that SaveFiles has
    /// already taken and listed, where it would never be saved.
    /// </summary>
    private readonly object toBeSavedLock = new object();
    /// <summary>
    /// Each new file is queued and not written yet. It reaches the database on the next SaveHistory
    /// or SaveInTransaction.
    /// </summary>
    public MimeFile CreateMimeFile(FileInfo file)
    {
        var newFile = new MimeFile(this, file);
        // This path is only provisional; SaveFiles replaces it with one from ArtifactFactory.
        newFile.NotStoredArtifactPath = CarvedArtifacts.ResolveDbFile(newFile);
        AddFileToSave(newFile);
        return newFile;
    }

    private void AddFileToSave(MimeFile file)
    {
        lock (toBeSavedLock)
        {
            toBeSaved.Enqueue(file);
        }
    }

    public override void SaveInTransaction(IDbTransaction dbTransaction, EvidenceWriter evidenceWriter)
    {
        // The base profile is saved before its files.
        base.SaveInTransaction(dbTransaction, evidenceWriter);
        SaveFiles(dbTransaction, evidenceWriter);
    }

    private void SaveFiles(IDbTransaction dbTransaction, EvidenceWriter evidenceWriter)
    {
        ConcurrentQueue<MimeFile> taken;
        lock (toBeSavedLock)
        {
            taken = Interlocked.Exchange(ref toBeSaved, new ConcurrentQueue<MimeFile>());
        }
        // The queue is copied to a list once, so the stamping loop and the save see the same
        // files.
        var allItems = taken.ToList();
        foreach (var file in allItems)
        {
            ((ProfileRecord2<DbFile>)file).SetProfileId(Id);
            ((DiskBackedEntity<DbFile>)file).SetDiskId(this.GetDiskId());
            file.NotStoredArtifactPath = ArtifactFactory.CreateFromStream(Disk, file);
        }
        DbFile.SaveCollection(dbTransaction, allItems, evidenceWriter, null);
    }

    public override void DeleteAllData(IProgressSink taskProgressHolder)
    {
        // Main database first, then mail; both delete steps read MailFolders from the mail
        // database.
        MainDbInstance.RunWithTransaction(DeleteFromMainDbTransaction);
        MailDbInstance.RunWithTransaction(DeleteFromMailDbTransaction);
        ContactEdge.SaveEdgeForProfile(this);
        base.DeleteAllData(taskProgressHolder);
    }

    public IEnumerable<DbFile> MailFiles
    {
        get
        {
            // Only PST and OST list files here, although FilesCount counts rows for any type.
            if (MailClientType == MailClientType.PST 
             || MailClientType == MailClientType.OST)
            return MainDbInstance.ModelHelper.EnumerateByCriteria<DbFile>(null, MainSqlExpression.Equal("ProfileId", Id, null), this);
            return new DbFile[0];
        }
    }

    public int FilesCount
    {
        get { return MainDbInstance.ModelHelper.CountWithQuery<DbFile>(MainSqlExpression.Equal("ProfileId", Id, null)); }
    }

    public IReadOnlyCollection<MailFolder2> MailFolders
    {
        get
        {
            // Top-level folders are those with ParentFolderId null or 0; the result is built into
            // a list at once.
            return MailDbInstance.ModelHelper.EnumerateByQuery<MailFolder2>(
                MailSqlExpression.And(MailSqlExpression.Equal("ProfileId", Id, null),
                    SqlExpression.Or(
                        SqlExpression.IsNull("ParentFolderId"),
                        MailSqlExpression.Equal("ParentFolderId", 0, null)))).ToList().AsReadOnly();
        }
    }

    public override void SaveHistory(IProgressSink taskProgressHolder)
    {
        this.ReportProgress(taskProgressHolder, "SavingData", 0);
        // The writer stays open until the transaction callback returns, and is disposed after it.
        using (var evidenceWriter = new EvidenceWriter())
            MainDbInstance.RunWithTransaction(dbTransaction => SaveFiles(dbTransaction, evidenceWriter));
        this.ReportProgress(taskProgressHolder, "SavingData", 100);
        // Queued files are written before the base history save.
        base.SaveHistory(taskProgressHolder);
    }

    /// <summary>
    /// The disk id comes from GetDiskId(), the same value SaveFiles gives each file.
    /// </summary>
    int IProfile.DiskId => this.GetDiskId();


    private void DeleteFromMainDbTransaction(IDbTransaction dbTransaction)
    {
        // Contacts are removed first, then each top-level folder clears its contents inside the
        // same transaction.
        MainDbInstance.ModelHelper.DeleteByKeysInTransaction(dbTransaction, "Contact", "ProfileId", new[] { this });
        foreach (var mailFolder in MailFolders)
            mailFolder.DeleteFolderContents(dbTransaction);
    }

    private void DeleteFromMailDbTransaction(IDbTransaction dbTransaction)
    {
        foreach (var mailFolder in MailFolders)
            mailFolder.DeleteFromMailDb(dbTransaction);
    }
}
