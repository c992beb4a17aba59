/*
 * Maps one stored registry key row to an object and back, and loads its file, parent, profile,
 * values and subkeys lazily through the shared repository. Reading goes through
 * InitializeSpecificByReader, which uses the stored ArtifactType to pick a concrete subclass and
 * then fills the columns every kind shares. Writing starts with AddItem/AddChild building an
 * in-memory tree, then SaveArtifacts inserts one level of keys, then their items, then recurses
 * into subkeys inside the same transaction. SaveItems walks the same in-memory tree separately and
 * hands every item to the profile work queue.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Registry;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.DataModel.Registry;

/// <summary>
/// Instances are either filled from a reader, where related objects load on demand and are cached,
/// or built up in memory and written with SaveArtifacts.
/// </summary>
public class RegistryArtifact : 
  EntityBase<RegistryArtifact>,
  IRegistryKey,
  IKeyAbstraction,
  ISoftwareInfo
{
  private ArtifactCategory2 _category;

  private EvidenceCenter.Base.Software _software;

  private string _displayNameKey;

  /// <summary>
  /// Profile id; returned by Size() and used by FindProfile as the first lookup key.
  /// </summary>
  private int _profileId;

  /// <summary>
  /// Id of the parent key, stored in the RegistryArtifactId column and returned by ValueCount().
  /// </summary>
  private int _parentId;

  private ArtifactKind _itemBaseType;

  private int _registryFileId;

  private IRegistryFile _registryFile;

  private IRegistryKey _parent;

  private IProfile _profile;

  /// <summary>
  /// In-memory values and subkeys, filled only by AddItem/AddChild; the query-based Items() and
  /// Children() never read or fill these lists.
  /// </summary>
  private readonly List<ItemBase> _registryItems = new List<ItemBase>();

  private readonly List<RegistryArtifact> _subkeys = new List<RegistryArtifact>();

  public RegistryArtifact()
  {
    // Kind1 is the same fallback SaveArtifacts uses when a key has no items.
    SetItemBaseType(ArtifactKind.Kind1);
  }

  /// <summary>
  /// Resolved again on every call rather than cached, so each repository access uses whatever
  /// primary filter the app services return at that moment.
  /// </summary>
  private static IDatabaseSession Session() => AppServices.GetPrimaryFilter();

  private static SqlRepository Repository() => Session().ModelHelper;

  public ArtifactCategory2 Category() => _category;

  public void SetKind(ArtifactCategory2 kind) => _category = kind;

  public EvidenceCenter.Base.Software Software() => _software;

  public void SetSoftware(EvidenceCenter.Base.Software software) => _software = software;

  public string DisplayNameKey() => _displayNameKey;

  public void SetDisplayNameKey(string displayNameKey) => _displayNameKey = displayNameKey;

  public int Size() => _profileId;

  public void SetProfileId(int profileId) => _profileId = profileId;

  public int ValueCount() => _parentId;

  private void SetParentId(int parentId) => _parentId = parentId;

  public ArtifactKind Header() => _itemBaseType;

  private void SetItemBaseType(ArtifactKind itemBaseType) => _itemBaseType = itemBaseType;

  internal int RegistryFileId() => _registryFileId;

  internal void SetRegistryFileId(int registryFileId) => _registryFileId = registryFileId;

  /// <summary>
  /// Always returns the parser's default date whatever the key holds.
  /// </summary>
  public DateTime InstallDate() => DateParser.DefaultValue();

  public KeyAbstractionType KeyAbstractionType => KeyAbstractionType.RegistryArtifact;

  /// <summary>
  /// Recursive total of item rows: this key's count plus each child's Depth, each level issuing its
  /// own count and child query. Example: 3 items here, one child with 2 items and no children,
  /// gives 3 + (2 + 0) = 5.
  /// </summary>
  public int Depth() => SubkeyCount() + Children().Sum(child => child.Depth());

  /// <summary>
  /// Counts ItemBase rows whose RegistryArtifactId equals this key's Id; it reads the database, not
  /// the in-memory _registryItems list.
  /// </summary>
  public int SubkeyCount() => Repository().CountWithQuery<ItemBase>(ResourceLookup.Equal("RegistryArtifactId", Id), null);

  public IReadOnlyCollection<IItemBase> ReadOnlyItems() => _registryItems;

  public IReadOnlyCollection<IRegistryKey> ReadOnlyChildren() => _subkeys;

  /// <summary>
  /// Sub0 matches no case in InitializeSpecificByReader, so rows written with this value are read
  /// back as a plain RegistryArtifact.
  /// </summary>
  public virtual ArtifactSubKind Descriptor() => ArtifactSubKind.Sub0;

  public IRegistryFile File()
  {
    // Cached only once a lookup returns a non-null file; a missing file is searched for again on
    // each call.
    if (_registryFile == null)
      _registryFile = (IRegistryFile) Repository().FindById<DbFile>(RegistryFileId(), null);
    return _registryFile;
  }

  public void SetRegistryFile(IRegistryFile registryFile) => _registryFile = registryFile;

  /// <summary>
  /// Passes this key as the reader's extra argument, so loaded items can refer back to it.
  /// </summary>
  public IEnumerable<IItemBase> Items() => Repository().EnumerateByCriteria<ItemBase>(null, ResourceLookup.Equal("RegistryArtifactId", Id), this, null);

  /// <summary>
  /// Children are keys whose parent column equals this Id; File() is passed so each child gets this
  /// key's file without its own lookup.
  /// </summary>
  public IEnumerable<IRegistryKey> Children() => Repository().EnumerateByCriteria<RegistryArtifact>(null, ResourceLookup.Equal("RegistryArtifactId", Id), File(), null);

  public IRegistryKey Parent()
  {
    // Uses the stored parent id; a root key whose parent id matches no row leaves _parent null,
    // and the lookup is repeated on later calls.
    if (_parent == null)
      _parent = Repository().FindById<RegistryArtifact>(ValueCount(), null);
    return _parent;
  }

  public IProfile Profile() => FindProfile();

  public sealed override DbGroup DbGroup => DbGroup.Main;

  public sealed override string TableName => nameof (RegistryArtifact);

  /// <summary>
  /// Column order must stay aligned with GetSpecificValuesToStore, which pairs each value by
  /// position.
  /// </summary>
  protected sealed override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine) => new string[7]
  {
    "RegistryArtifactId",
    "ArtifactType",
    "RegistryFileId",
    "DisplayNameKey",
    "Software",
    "Kind",
    "ItemBaseType"
  };

  /// <summary>
  /// Same seven positions as the column list: parent id, subtype descriptor, file id, display key,
  /// software, category and item base type.
  /// </summary>
  protected sealed override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine) => new object[7]
  {
    ValueCount(),
    Descriptor(),
    RegistryFileId(),
    DisplayNameKey(),
    Software(),
    Category(),
    Header()
  };

  protected override RegistryArtifact InitializeSpecificByReader(
    DbEngine dbEngine,
    IDataReader reader,
    object additionalArg)
  {
    // The stored subtype decides which concrete class is built; with no matching case the row
    // fills this instance itself.
    ArtifactSubKind registryArtifactType = (ArtifactSubKind) DataReaderExtensions2.GetInt(reader, "ArtifactType");
    RegistryArtifact objectToFill = this;
    switch (registryArtifactType)
    {
      case ArtifactSubKind.Sub18:
        // Each case delegates the subclass-specific columns to a new object's own
        // InitializeByReader, and that object, not this one, is returned.
        objectToFill = new ServiceDisplayEntry().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub4:
        objectToFill = new SealedDeviceArtifact().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub26:
        objectToFill = new ShellBagEntry().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub23:
        objectToFill = new CommandEntry().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub16:
        objectToFill = new UserAssistEntry().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub22:
        objectToFill = new ArtifactKindProviderD().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub29:
        objectToFill = new ServiceArtifact().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub17:
        objectToFill = new ArtifactKindProviderK().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub27:
        objectToFill = new UserArtifact().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub28:
        objectToFill = new ProcessArtifact().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub24:
        objectToFill = new HostArtifact().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub14:
        objectToFill = new ArtifactKindProviderJ().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub15:
        objectToFill = new ArtifactKindProviderC().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub37:
        objectToFill = new ScheduledTaskArtifact().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub25:
        objectToFill = new ArtifactKindProviderE().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub21:
        objectToFill = new ArtifactKindProviderF().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub6:
        objectToFill = new DriverArtifact().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub7:
        objectToFill = new ModuleArtifact().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub8:
        objectToFill = new ProcessHandlingRecord().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub9:
        objectToFill = new ArtifactBase().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub10:
        objectToFill = new FileArtifactBase().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub11:
        objectToFill = new SealedArtifactBase().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub12:
        objectToFill = new SealedFileArtifact().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub13:
        objectToFill = new ConfigArtifact().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub30:
        objectToFill = new ReferenceArtifact().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub31:
        objectToFill = new SharedFolderArtifact().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub32:
        objectToFill = new ArtifactKindProviderG().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub36:
        objectToFill = new TaskRecord().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub38:
        objectToFill = new RegistryFileRecord().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub39:
        objectToFill = new SoftwareRecord().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub40:
        objectToFill = new ArtifactKindProviderH().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub41:
        objectToFill = new ShortcutArtifact().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub45:
        objectToFill = new ArtifactKindProviderI().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub46:
        objectToFill = new ValueRecord().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub47:
        objectToFill = new KeyRecord().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub48:
        objectToFill = new MruListEntry().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub49:
        objectToFill = new JumpListEntry().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub50:
        objectToFill = new ArtifactKindProviderB().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub51:
        objectToFill = new ServiceRecord().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub52:
        objectToFill = new ProgramFolderEntry().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub53:
        objectToFill = new ProcessRecord().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub54:
        objectToFill = new ServiceEntry().InitializeByReader(dbEngine, reader, additionalArg);
        break;
      case ArtifactSubKind.Sub55:
        objectToFill = new ArtifactKindProviderA().InitializeByReader(dbEngine, reader, additionalArg);
        break;
    }
    // Common columns are applied to whichever object was chosen. additionalArg must be an
    // IRegistryFile or null, since the cast throws for any other type.
    objectToFill._registryFile = (IRegistryFile) additionalArg;
    // The RegistryArtifactId column holds the parent key id, not this row's own id.
    objectToFill.SetParentId(DataReaderExtensions2.GetInt(reader, "RegistryArtifactId"));
    objectToFill.SetRegistryFileId(DataReaderExtensions2.GetInt(reader, "RegistryFileId"));
    objectToFill.SetDisplayNameKey(DataReaderExtensions2.GetString(reader, "DisplayNameKey"));
    objectToFill.SetSoftware((EvidenceCenter.Base.Software) DataReaderExtensions2.GetInt(reader, "Software"));
    objectToFill.SetKind((ArtifactCategory2) DataReaderExtensions2.GetInt(reader, "Kind"));
    objectToFill.SetItemBaseType((ArtifactKind) DataReaderExtensions2.GetInt(reader, "ItemBaseType"));
    return objectToFill;
  }

  private IProfile FindProfile()
  {
    // First tries the stored profile id, then falls back to the registry file's profile; the
    // result is cached once found.
    if (_profile == null)
      _profile = Repository().FindById<Profile>(Size(), null);
    if (_profile == null && File() != null)
      _profile = File().RegistryProfile;
    return _profile;
  }

  /// <summary>
  /// Only ItemBase instances are kept; other IItemBase implementations are skipped without notice.
  /// </summary>
  public void AddItems(IEnumerable<IItemBase> registryItems) => EnumerableExtensions.ForEach<ItemBase>(registryItems.OfType<ItemBase>(), new Action<ItemBase>(AddItem));

  public void AddItem(ItemBase registryItem)
  {
    _registryItems.Add(registryItem);
  }

  public void AddChild(RegistryArtifact subkey)
  {
    _subkeys.Add(subkey);
  }

  /// <summary>
  /// Depth first: this key's items are queued before any subkey's items.
  /// </summary>
  internal void SaveItems()
  {
    foreach (ItemBase registryItem in _registryItems)
      ProfileWorkQueue.ProcessItem(registryItem);
    foreach (RegistryArtifact subkey in _subkeys)
      subkey.SaveItems();
  }

  internal static void SaveArtifacts(
    IDbTransaction dbTransaction,
    IProfile profile,
    RegistryOriginFactory originFactory,
    IList<RegistryArtifact> artifacts,
    IRegistryKey parentArtifact = null)
  {
    // A null list ends the recursion; an empty list still runs the bulk calls below with nothing
    // to insert.
    if (artifacts == null)
      return;
    foreach (RegistryArtifact artifact in artifacts)
    {
      // Every key in the tree gets the same profile, and the profile object is cached so
      // FindProfile needs no lookup.
      artifact.SetProfileId(((IKeyAbstraction) profile).Id);
      artifact._profile = profile;
      // Only nested levels get a parent; top-level keys keep whatever parent id they already hold.
      if (parentArtifact != null)
      {
        artifact._parent = parentArtifact;
        artifact.SetParentId(parentArtifact.Id);
      }
      // The item base type comes from the first in-memory item, or Kind1 when the key has none.
      IItemBase firstItem = artifact.ReadOnlyItems().FirstOrDefault();
      artifact.SetItemBaseType(firstItem != null ? firstItem.ArtifactType : ArtifactKind.Kind1);
    }
    // Keys are inserted in one batch per subtype descriptor, all before any of their items.
    foreach (IGrouping<ArtifactSubKind, RegistryArtifact> grouping in artifacts.GroupBy(x => x.Descriptor()))
      Repository().InsertEnumerableInTransaction(dbTransaction, grouping);
    List<ItemBase> objects = new List<ItemBase>();
    // Items are linked only after the key insert, so each takes the Id its key holds once
    // inserted, then the profile and disk ids.
    foreach (RegistryArtifact registryArtifact in artifacts)
    {
      foreach (ItemBase registryItem in registryArtifact._registryItems)
      {
        registryItem.RegistryArtifact = registryArtifact;
        registryItem.RegistryArtifactId = registryArtifact.Id;
        ((ProfileRecord2<ItemBase>) registryItem).SetProfileId(((IKeyAbstraction) profile).Id);
        ((DiskBackedEntity<ItemBase>) registryItem).SetDiskId(profile.DiskId);
        objects.Add(registryItem);
        // Items with no recorded stored path are extracted through an origin built by the factory
        // for that item.
        if (registryItem.NotStoredArtifactPath == null)
          CarvedArtifacts.ExtractArtifact(registryItem, originFactory.CreateOrigin(registryItem));
      }
    }
    // All items of this level are inserted together, then passed to the entry store and to the
    // item-specific save with the profile id.
    Repository().InsertEnumerableInTransaction(dbTransaction, objects);
    ArtifactEntry.SaveAll<ItemBase>(AppServices.GetPrimaryFilter(), dbTransaction, objects);
    ItemBase.SaveItems(dbTransaction, ((IKeyAbstraction) profile).Id, objects);
    // Subkeys are saved after their parent so SetParentId can read the parent's Id.
    foreach (RegistryArtifact registryArtifact in artifacts)
      SaveArtifacts(dbTransaction, profile, originFactory, registryArtifact._subkeys, registryArtifact);
  }
}
