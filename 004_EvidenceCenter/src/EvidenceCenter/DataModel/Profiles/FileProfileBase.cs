/*
 * Serves as the base for profiles whose items are DbFile records of type T. Each constructor
 * builds a ProfileCache over this profile and takes a queue from it, using BatchSize and
 * ArtifactFactory.CreateFromStream. Subclasses add items with ContainsItem and write the pending
 * ones with ResetPager. BuildSessionFilter returns SQL conditions that match rows tied to this
 * profile's files.
 */
using System;
using System.Data;
using EvidenceCenter.Base;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel.Profiles
{
  public class FileProfileBase<T> : Profile, IProfile, IFileProfile, Fennetor.Core.DataModel.Profile.IProfile, IKeyAbstraction
    where T : Interfaces.DbFile
  {
    protected readonly ProfileCache sessionCounter;
    private readonly ProfileCache.ICacheQueue<T> dbFiles;
    [NonSerialized] internal string TransientPath;

    public FileProfileBase()
    {
      this.sessionCounter = new ProfileCache(this);
      this.dbFiles = this.sessionCounter.CreateQueue<T>(this.BatchSize, new Func<IVolume, T, ISourceCatalog>(ArtifactFactory.CreateFromStream), null, false);
    }

    protected FileProfileBase(string name)
      : this((IProfileSearchStrategy) null, name, name)
    {
    }

    protected FileProfileBase(IProfileSearchStrategy jobParameters, string name, string description)
      : base(jobParameters, name, description)
    {
      this.sessionCounter = new ProfileCache(this);
      this.dbFiles = this.sessionCounter.CreateQueue<T>(this.BatchSize, new Func<IVolume, T, ISourceCatalog>(ArtifactFactory.CreateFromStream), null, false);
    }

    protected FileProfileBase(int profileId, string name, string description)
      : base(profileId, name, description)
    {
      this.sessionCounter = new ProfileCache(this);
      this.dbFiles = this.sessionCounter.CreateQueue<T>(this.BatchSize, new Func<IVolume, T, ISourceCatalog>(ArtifactFactory.CreateFromStream), null, false);
    }

    /// <summary>
    /// Sealed, so derived profiles cannot read extra columns here; it consumes none and returns
    /// this.
    /// </summary>
    protected sealed override Profile InitializeSpecificByReader(
      DbEngine dbEngine,
      IDataReader reader,
      object additionalArg)
    {
      return (Profile) this;
    }

    protected string BuildSessionFilter(string propertyName)
    {
      // For Id 5 and "ParentId" the result is: ParentId in (Select FileInst.Id from DbFile as
      // FileInst where FileInst.ProfileId = 5).
      return propertyName + " in (Select FileInst.Id from " + "DbFile" + " as FileInst where FileInst.ProfileId = " + (object) this.Id + ")";
    }

    /// <summary>
    /// Read in every constructor while the queue is built, so an override runs before the subclass
    /// constructor body and cannot depend on that subclass's fields.
    /// </summary>
    protected virtual int BatchSize => 1000;

    public int TotalItemsCountInSession => this.sessionCounter.Count;

    public override bool HasHistory => this.HasArtifacts;

    public bool HasFiles => this.HasArtifacts;

    public virtual int FilesCount => ProfileCountRecord.SetCount(this.Id);

    /// <summary>
    /// Returns the TryEnqueue result; ResetPager flushes whatever is queued.
    /// </summary>
    protected bool ContainsItem(T file) => this.dbFiles.TryEnqueue(file);

    protected void ResetPager() => this.dbFiles.Flush();

    int IProfile.DiskId => this.GetDiskId();
  }
}
