/*
 * Tracks files attached to an artifact record: a holder queues files, counts them and builds a ";
 * "-joined name list that is stored as two columns on the owner's row, and it loads stored
 * attachments on demand with a query keyed on the owner's Id. The static SaveAll goes through each
 * host in turn: it takes that holder's pending files, binds them to the owner, writes them as a
 * page through the writer and inserts the count and names columns. It then passes every drained
 * file to ApplicationProfile.SaveGeolocatedItems, whose callback saves them grouped by file type.
 */
using Fennetor.Core.DataModel;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;

public abstract class AttachmentHolder : ArtifactBase2, IAttachmentHolder
{
    public const string AttachmentCountColumn = "AttachmentCount";
    public const string AttachmentFileNameColumn = "AttachmentFileName";

    /// <summary>
    /// Count and Names are not reset when files are drained, so after a save they still describe
    /// every file added or loaded.
    /// </summary>
    private int count;
    private string names = string.Empty;

    protected AttachmentHolder()
    {
    }

    public abstract IReadOnlyList<IDbFile> Attachments { get; }
    public abstract IReadOnlyCollection<DbFile> AttachmentFiles { get; }
    [Obsolete]
    public abstract DbFile CreateAttachment(Attachment aAttachment);
    public abstract void AddAttachment(DbFile aFile);
    protected abstract List<DbFile> DrainAttachments();

    protected abstract void SaveAttachments(IDbTransaction aTransaction);

    public bool HasAttachments
    {
        get
        {
            return Count > 0;
        }
    }

    public int Count
    {
        get { return count; }
        protected set { count = value; }
    }

    public string Names
    {
        get { return names; }
        protected set { names = value; }
    }

    public virtual bool HasAnyAttachments
    {
        get { return HasAttachments; }
    }

    bool ArtifactBase2.HasAttachment => HasAttachments;

    int ArtifactBase2.AttachmentCount => Count;

    public virtual IEnumerable<IKeyAbstraction> AsKeys
    {
        get { return Attachments; }
    }

    /// <summary>
    /// Drains before calling SaveDbFilePage, so each file already has its Parent, mode and path set
    /// when the page is written; result gathers the files of all hosts for the grouped save at the
    /// end.
    /// </summary>
    public static IList<DbFile> SaveAll(IDbTransaction aTransaction, IEnumerable<IAttachmentHost> aHosts, EvidenceWriter aWriter)
    {
        var result = new List<DbFile>();
        foreach (var host in aHosts)
        {
            AttachmentHolder holder = host.AttachsContainer;
            var attaches = holder.DrainAttachments();

            result.AddRange(attaches);

            aWriter.SaveDbFilePage(attaches, host.DiskId, host.ProfileId);

            holder.SaveAttachments(aTransaction);
        }

        ApplicationProfile.SaveGeolocatedItems<DbFile, Picture>(aTransaction, result,
            (transaction, items) => DbFile.SaveGroupedByFileType(transaction, items, aWriter));

        return result;
    }

    /// <summary>
    /// Reads the same two columns that GetColumnNames and GetColumnValues write back.
    /// </summary>
    public virtual void LoadFromReader(IDataReader reader)
    {
        Count = DataReaderExtensions2.GetInt(reader, AttachmentCountColumn);
        Names = DataReaderExtensions2.GetString(reader, AttachmentFileNameColumn);
    }

    public virtual IEnumerable<string> GetColumnNames
    {
        get
        {
            return new string[]
            {
                AttachmentCountColumn,
                AttachmentFileNameColumn
            };
        }
    }

    /// <summary>
    /// Values follow the order of GetColumnNames, which SaveWith relies on to pair each column with
    /// its value.
    /// </summary>
    public virtual IEnumerable<object> GetColumnValues
    {
        get
        {
            return new object[]
            {
                Count,
                Names
            };
        }
    }
}

public class ArtifactAttachments<T> : AttachmentHolder where T : class, IProfileItemKeyAbstraction, IDbRecord
{
    /// <summary>
    /// For example, adding "a.jpg" and then "b.png" gives Names "a.jpg; b.png".
    /// </summary>
    private const string delimiter = "; ";

    private IReadOnlyList<IDbFile> attachmentsCache;
    private readonly T owner;
    private readonly ArtifactFileMode fileMode;
    private readonly Action<DbFile, int> onAttached;
    private string groupName;

    private static IDatabaseSession Session
    {
        get { return AppServices.GetPrimaryFilter(); }
    }

    private static SqlRepository Repository
    {
        get { return Session.ModelHelper; }
    }

    private static SqlExpressionBuilder Expressions
    {
        get { return Session.SqlExpression; }
    }

    private List<DbFile> files = new List<DbFile>();

    internal ArtifactAttachments(T aOwner, string aGroupName, Action<DbFile, int> aOnAttached, ArtifactFileMode aFileMode = ArtifactFileMode.Attachment)
    {
        this.owner = aOwner;
        this.groupName = aGroupName;
        this.onAttached = aOnAttached;
        this.fileMode = aFileMode;
    }

    protected sealed override List<DbFile> DrainAttachments()
    {
        // Puts a new empty list in place in one atomic step, so AddAttachment calls made
        // afterwards go to the new list and the returned list belongs to the caller.
        var result = Interlocked.Exchange(ref files, new List<DbFile>());
        result.ForEach(BindAttachment);
        return result;
    }

    public override IReadOnlyCollection<DbFile> AttachmentFiles
    {
        // Shows only the pending files, so it is empty right after a drain.
        get { return files; }
    }

    [Obsolete]
    public override DbFile CreateAttachment(Attachment aAttachment)
    {
        var dbFile = FileTypeResolver.CreateArtifactFile(((IProfileItemKeyAbstraction)owner).Profile, aAttachment);
        AddAttachment(dbFile);
        return dbFile;
    }

    public sealed override void AddAttachment(DbFile aFile)
    {
        // A null file is ignored and leaves Count and Names unchanged.
        if (aFile == null)
            return;

        files.Add(aFile);
        Count = Count + 1;

        // The delimiter goes only between names, so a single file gives just its own name.
        if (Names.Length > 0)
            Names = Names + delimiter;

        Names = Names + aFile.FileName;
    }

    public string GroupName
    {
        get { return groupName; }
        internal set
        {
            // The cache is cleared because the load query uses groupName.
            attachmentsCache = null;
            groupName = value;
        }
    }

    protected override void SaveAttachments(IDbTransaction aTransaction)
    {
        SaveWith(Session, aTransaction, GetColumnNames, GetColumnValues);
    }

    protected void SaveWith(IDatabaseSession aSession, IDbTransaction aTransaction, IEnumerable<string> aColumnNames, IEnumerable<object> aColumnValues)
    {
        aSession.ModelHelper.InsertFieldValues(aTransaction, (IDbRecord)owner, aColumnNames, aColumnValues);
    }

    public sealed override IReadOnlyList<IDbFile> Attachments
    {
        get
        {
            // The loaded list is cached, and AddAttachment does not clear it, so files added later
            // do not show here until GroupName is set again.
            if (attachmentsCache == null)
                attachmentsCache = LoadAttachments();

            return attachmentsCache;
        }
    }

    private IReadOnlyList<IDbFile> LoadAttachments()
    {
        // A Count of zero skips the query and returns an empty list.
        if (!HasAttachments)
            return new List<DbFile>();

        // Builds an equality condition between groupName and the owner's Id and loads every
        // matching DbFile.
        return Repository.EnumerateAll<DbFile>(Expressions.Equal(groupName, ((IDbRecord)owner).Id, null), null).ToList();
    }

    private void BindAttachment(DbFile aFile)
    {
        // Links the file to the owner and reports the owner's Id to the callback; the mode is
        // filled in only when it is still the default, and the path only when it is null, so
        // values already set are kept.
        aFile.Parent = (IKeyAbstraction)owner;
        onAttached(aFile, ((IDbRecord)owner).Id);

        if (aFile.ArtifactFileMode == default(ArtifactFileMode))
        {
            aFile.ArtifactFileMode = fileMode;
        }

        if (aFile.NotStoredArtifactPath == null)
        {
            ((ArtifactModelBase<DbFile>)aFile).NotStoredArtifactPath = CarvedArtifacts.ResolveDbFile(aFile);
        }
    }
}
