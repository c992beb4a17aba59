/*
 * Collects the registry artifacts parsed from one hive file into an in-memory tree of parent
 * records, one per Software, and then flushes that tree to the database and the evidence writer.
 * AddArtifacts drops empty artifacts, merges duplicates into artifacts already seen, folds Sub2
 * and Sub48 descriptors into their Software parent, and hangs the rest under that parent.
 * GetRegistryArtifact builds parents lazily along SoftwareParentMap. UnsafeSaveToDb, reached
 * through ResetCaseDataId, takes the pending parents and gathers reference items and incident
 * links from the root records. It saves roots and grouped items in one transaction, then writes
 * them through an EvidenceWriter and queues the keys. TryGetProfileName derives a profile name
 * from an NTUser.dat path.
 */
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Registry;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.Database;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;

namespace EvidenceCenter.DataModel.Registry
{
    public sealed class RegistryFile : DbFile, IRegistryFile, IOrderedItem, IArtifactRecord2, IRebuildable
    {
        /// <summary>
        /// Every artifact that AddArtifacts accepts as its own node, searched to merge duplicates;
        /// UnsafeSaveToDb does not empty it, so later adds still merge with artifacts from earlier
        /// batches.
        /// </summary>
        private readonly List<RegistryArtifact> _allArtifacts = new();

        /// <summary>
        /// Pending SoftwareRecord parents keyed by Software, including ancestors created through
        /// SoftwareParentMap; UnsafeSaveToDb replaces the whole dictionary, so after a flush it
        /// holds only parents created since then.
        /// </summary>
        private Dictionary<Software, RegistryArtifact> _artifacts = new();

        private const string _configDir = "config";

        private const string _servProfiles = "ServiceProfiles";

        public const string NtUserFileName = "NTUser.dat";

        public const string DocumentsAndSettingsFolderName = "Documents and Settings";

        /// <summary>
        /// Names accepted for the folder directly above a profile directory when TryGetProfileName
        /// checks an NTUser.dat path.
        /// </summary>
        public static readonly string[] ProfileRootFolders =
        {
            "Users", DocumentsAndSettingsFolderName, _configDir, _servProfiles
        };

        public override KeyAbstractionType KeyAbstractionType => KeyAbstractionType.RegistryFile;

        public IRegistryProfile RegistryProfile => (IRegistryProfile)Profile;

        /// <summary>
        /// Reads whichever dictionary is current, so it is empty right after UnsafeSaveToDb swaps
        /// the pending one out.
        /// </summary>
        public IEnumerable<RegistryArtifact> NotStoredArtifacts => _artifacts.Values;

        /// <summary>
        /// Queries the database, not memory: it returns this file's rows whose RegistryArtifactId
        /// equals 0, whereas AllArtifacts below returns every row carrying this file's Id.
        /// </summary>
        public IEnumerable<IRegistryKey> Artifacts => ModelHelper.EnumerateByCriteria<RegistryArtifact>((SortKey)null, SqlExpression.And(SqlExpression.Equal("RegistryFileId", Id, null), SqlExpression.Equal("RegistryArtifactId", 0, null)), this, (IDbConnection)null);

        public IEnumerable<IRegistryKey> AllArtifacts => ModelHelper.EnumerateByCriteria<RegistryArtifact>((SortKey)null, SqlExpression.Equal("RegistryFileId", Id, null), this, (IDbConnection)null);

        int IRegistryFile.ProfileId => this.GetProfileId();

        public RegistryFile()
        {
        }

        public RegistryFile(FileInfo file, IRegistryProfile profile)
            : base(ArtifactCategory.Registry, profile, file)
        {
        }

        /// <summary>
        /// Reads nothing more from the reader and returns this same instance.
        /// </summary>
        protected override DbFile InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            return this;
        }

        public void AddArtifact(RegistryArtifact artifact)
        {
            // Wrapping the single artifact in an array makes it follow exactly the same drop,
            // merge and fold rules as a batch.
            AddArtifacts(new RegistryArtifact[1] { artifact });
        }

        public void AddArtifacts(IEnumerable<RegistryArtifact> artifacts)
        {
            foreach (RegistryArtifact artifact in artifacts)
            {
                // An artifact with neither items nor children adds nothing, so it is dropped
                // before any merge or parent lookup.
                if (IsArtifactMissing(artifact))
                {
                    continue;
                }

                // A match under IsTheSame only receives the new artifact's items; the new
                // artifact's children are not copied, and the object itself is not kept.
                RegistryArtifact registryArtifact = _allArtifacts.FirstOrDefault(t => IsTheSame(artifact, t));
                if (registryArtifact != null)
                {
                    registryArtifact.AddItems(artifact.ReadOnlyItems());
                    continue;
                }

                // The parent is fetched before the descriptor check, so the parent and its
                // ancestors exist even when the artifact is only folded into it.
                RegistryArtifact parent = GetRegistryArtifact(artifact.Software());
                if (artifact.Descriptor() == ArtifactSubKind.Sub2 || artifact.Descriptor() == ArtifactSubKind.Sub48)
                {
                    parent.AddItems(artifact.ReadOnlyItems());
                    continue;
                }

                // Only artifacts that become their own child node get the file back-reference, and
                // they take Id as it is at this moment.
                artifact.SetRegistryFile(this);
                artifact.SetRegistryFileId(Id);
                _allArtifacts.Add(artifact);
                parent.AddChild(artifact);
            }
        }

        private static bool IsArtifactMissing(RegistryArtifact artifact)
        {
            return artifact.ReadOnlyItems().Count == 0 && artifact.ReadOnlyChildren().Count == 0;
        }

        /// <summary>
        /// Keys with different Software never match. If artifact2 has descriptor Sub2, it matches
        /// only when it is a SoftwareRecord, whatever artifact1's descriptor is; otherwise the two
        /// descriptors must be equal.
        /// </summary>
        private static bool IsTheSame(IRegistryKey artifact1, IRegistryKey artifact2)
        {
            if (((ISoftwareInfo)artifact1).Software() != ((ISoftwareInfo)artifact2).Software())
            {
                return false;
            }

            if (artifact2.Descriptor() == ArtifactSubKind.Sub2)
            {
                return artifact2 is SoftwareRecord;
            }

            return artifact1.Descriptor() == artifact2.Descriptor();
        }

        /// <summary>
        /// Keeps exactly one parent per Software. The new record goes into _artifacts before the
        /// recursion, and the recursion creates or reuses the ancestor from SoftwareParentMap and
        /// links the record as its child, so repeated calls reuse nodes instead of duplicating
        /// them.
        /// </summary>
        private RegistryArtifact GetRegistryArtifact(Software artifactType)
        {
            if (_artifacts.ContainsKey(artifactType))
            {
                return _artifacts[artifactType];
            }

            SoftwareRecord artifact = new SoftwareRecord();
            artifact.SetSoftware(artifactType);
            artifact.SetRegistryFileId(Id);
            _artifacts[artifactType] = artifact;
            if (SoftwareParentMap.HasParent(artifactType))
            {
                GetRegistryArtifact(SoftwareParentMap.GetParent(artifactType)).AddChild(artifact);
            }

            return artifact;
        }

        private void UnsafeSaveToDb()
        {
            // With nothing pending, no transaction, writer or queue work happens at all.
            if (!_artifacts.Any())
            {
                return;
            }

            RegistryOriginFactory originFactory = new RegistryOriginFactory(this);
            // Interlocked.Exchange takes the pending parents and installs a fresh dictionary in
            // one step, so artifacts added during the save start a new batch instead of changing
            // the one being written.
            Dictionary<Software, RegistryArtifact> artifacts = Interlocked.Exchange(ref _artifacts, new Dictionary<Software, RegistryArtifact>());
            IReadOnlyCollection<IKeyAbstractionWithReferenceItem> lookupLinks = GetLinks(artifacts.Values, out IDictionary<IRegistryKey, Tuple<IncidentInvestigationType, int>> artifactLinks, out IList<RegistryArtifact> moreArtifacts);
            ILookup<KeyAbstractionType, IKeyAbstractionWithReferenceItem> lookup = lookupLinks.ToLookup(item => item.KeyAbstractionType);
            IDatabaseSession session = AppServices.GetPrimaryFilter();
            // All database writes share one transaction: the root records first, then each item
            // group.
            session.RunWithTransaction(delegate (IDbTransaction transaction)
            {
                RegistryArtifact.SaveArtifacts(transaction, RegistryProfile, originFactory, moreArtifacts, null);
                // The Error group is left out of the database insert, yet the EvidenceWriter below
                // still receives it.
                lookup.Where(grouping => grouping.Key != KeyAbstractionType.Error).ForEach(delegate (IGrouping<KeyAbstractionType, IKeyAbstractionWithReferenceItem> group)
                {
                    foreach (IKeyAbstractionWithReferenceItem item in group)
                    {
                        // When an item's KeyAbstraction is not a profile item key abstraction, it
                        // skips the id copy and the extraction, but it is still inserted with its
                        // group.
                        IProfileItemKeyAbstraction reference = ((IDatabaseItem2)item).KeyAbstraction as IProfileItemKeyAbstraction;
                        if (reference == null)
                        {
                            continue;
                        }

                        ((IDatabaseItem2)item).ItemId = reference.Id;
                        ((IOrderedItem)item).SetDiskId(((IOrderedItem)reference).GetDiskId());
                        ((IOrderedItem)item).SetProfileId(((IOrderedItem)reference).GetProfileId());
                        // The origin comes from the factory bound to this file and is built from
                        // the referenced item.
                        CarvedArtifacts.ExtractArtifact(item, originFactory.CreateOrigin(reference as IItemBase));
                    }

                    session.ModelHelper.InsertEnumerableInTransaction(transaction, (IEnumerable<IDbRecord>)group);
                    ArtifactEntry.SaveAll(session, transaction, group);
                });
            });

            // After the transaction commits, the writer receives the root records, every group
            // including Error, and the incident links.
            using (EvidenceWriter writer = new EvidenceWriter())
            {
                writer.SaveRegistryKeys(moreArtifacts);
                lookup.ForEach(group => writer.SaveGroupedItems(group));
                UpdateArtifactLinks(writer, artifactLinks);
            }

            // Keys are queued, and each root saves its items, only after both the database and
            // writer steps.
            ProfileWorkQueue.EnqueueKeys(lookupLinks);
            foreach (RegistryArtifact moreArtifact in moreArtifacts)
            {
                moreArtifact.SaveItems();
            }
        }

        /// <summary>
        /// For example, Users\name\NTUser.dat yields true with path name. A hive whose directory
        /// has no parent, such as a drive root, yields false, and so does any other file name
        /// (compared ignoring case).
        /// </summary>
        public static bool TryGetProfileName(FileInfo file, out string path)
        {
            // The path stays null on every false return.
            path = null;
            if (!TextUtil.EqualsIgnoreCase("NTUser.dat", file.Name))
            {
                return false;
            }

            using (DirectoryInfo directory = file.Directory)
            {
                using (DirectoryInfo parent = directory.Parent)
                {
                    if (parent == null)
                    {
                        return false;
                    }

                    if (TextUtil.EqualsAny(parent.Name, ProfileRootFolders))
                    {
                        path = directory.Name;
                        return true;
                    }

                    return false;
                }
            }
        }

        private IReadOnlyCollection<IKeyAbstractionWithReferenceItem> GetLinks(IReadOnlyCollection<RegistryArtifact> artifacts, out IDictionary<IRegistryKey, Tuple<IncidentInvestigationType, int>> artifactLinks, out IList<RegistryArtifact> moreArtifacts)
        {
            artifactLinks = new ConcurrentDictionary<IRegistryKey, Tuple<IncidentInvestigationType, int>>();
            moreArtifacts = new List<RegistryArtifact>();
            // An empty input returns an empty array and leaves both out collections empty but not
            // null.
            if (artifacts.Count == 0)
            {
                return Array.Empty<IKeyAbstractionWithReferenceItem>();
            }

            string profileName = null;
            // A missing FileInfo or a path that is not a profile path leaves profileName null, and
            // that null is passed on to the collector.
            using (FileInfo fileInfo = FileInfo)
            {
                if (fileInfo != null)
                {
                    TryGetProfileName(fileInfo, out profileName);
                }
            }

            List<IKeyAbstractionWithReferenceItem> list = new List<IKeyAbstractionWithReferenceItem>();
            foreach (RegistryArtifact artifact in artifacts)
            {
                // Roots are records whose Software has no parent in the map; only they are saved
                // and written directly, and their children go with them.
                if (!SoftwareParentMap.HasParent(artifact.Software()))
                {
                    moreArtifacts.Add(artifact);
                }

                RegistryArtifactCollector.CollectArtifacts(artifact, profileName, list, artifactLinks);
            }

            return list;
        }

        /// <summary>
        /// A key without a profile is written with disk id 0 and record id 0.
        /// </summary>
        private static void UpdateArtifactLinks(EvidenceWriter dataLink, IDictionary<IRegistryKey, Tuple<IncidentInvestigationType, int>> artifactLinks)
        {
            foreach (KeyValuePair<IRegistryKey, Tuple<IncidentInvestigationType, int>> link in artifactLinks)
            {
                IRegistryKey key = link.Key;
                int diskId = 0;
                int recordId = 0;
                if (key.Profile() != null)
                {
                    diskId = key.Profile().DiskId;
                    recordId = ((IKeyAbstraction)key.Profile()).Id;
                }

                Tuple<IncidentInvestigationType, int> value = link.Value;
                dataLink.SaveIncidentInvestigation(diskId, recordId, value.Item1, value.Item2);
            }
        }

        /// <summary>
        /// Flushes the pending parents through UnsafeSaveToDb; it does nothing else.
        /// </summary>
        public void ResetCaseDataId()
        {
            UnsafeSaveToDb();
        }

        /// <summary>
        /// These explicit members forward to the methods reached through this. Explicit interface
        /// members are not visible that way, so the calls do not recurse into themselves.
        /// </summary>
        int IOrderedItem.GetProfileId()
        {
            return this.GetProfileId();
        }

        /// <summary>
        /// The profile id is written through SetProfileId on the ProfileRecord2 view. The matching
        /// getter reads it back through GetProfileId on that view.
        /// </summary>
        void IOrderedItem.SetProfileId(int profileId)
        {
            this.SetProfileId(profileId);
        }

        int IOrderedItem.GetDiskId()
        {
            return this.GetDiskId();
        }

        void IOrderedItem.SetDiskId(int diskId)
        {
            this.SetDiskId(diskId);
        }
    }
}
