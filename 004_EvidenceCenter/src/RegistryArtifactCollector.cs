/*
 * Turns a tree of registry keys into incident investigation items. CollectArtifacts classifies
 * each key through three lookup tables: software scenarios first, then software types, then the
 * artifact sub-kind of the key's descriptor. For scenario keys it records an item count in the
 * caller's dictionary. It then picks a resolver that converts the key's items into typed records
 * and appends them to the caller's list. Unclassified SoftwareRecord keys are walked recursively.
 * The scheduled-task and SysCache resolvers also read files from the profile's disk: task XML from
 * a Tasks folder found near a "config" ancestor, and files matched by native address and SHA-1.
 */
using Fennetor.Core.Logging;
using Fennetor.IO;
using Fennetor.IO.Model;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Registry;
using EvidenceCenter.Base.Time;
using Fennetor.Core.Helpers;
using EvidenceCenter.DataModel.ApplicationData;
using EvidenceCenter.DataModel.IncidentInvestigation;
using EvidenceCenter.DataModel.Registry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

public static partial class RegistryArtifactCollector
{
    /// <summary>
    /// File name appended to each disk location in ResolveLowerCaseLongPath. It is opened with the
    /// parsed handle, and its SHA-1 is compared with the item's file id.
    /// </summary>
    private const string SpecialVeraCryptPattern = @"JXZ_SOME_RANDOM_NONEMPTY_NAME_F42F";

    /// <summary>
    /// Name of the ancestor directory that GetFirstPartitionRootfolder climbs to from the profile
    /// file, compared with string.Equals and so case-sensitive; the Tasks folder is looked up under
    /// that ancestor's parent.
    /// </summary>
    private const string ServicesRootFolderName = "config";

    /// <summary>
    /// Software values treated as scenarios. A hit here sets isScenario to true, so
    /// CollectArtifacts records the key's item count. This table is checked before
    /// _softwareTypesMapping.
    /// </summary>
    private static readonly IReadOnlyDictionary<Software, IncidentInvestigationType> _softwareScenariosMapping =
    new Dictionary<Software, IncidentInvestigationType>
    {
        {Software.AppInit_Dll, IncidentInvestigationType.AppInitDlls},
        {Software.LogonScripts, IncidentInvestigationType.LogonScripts},
        {Software.ModifyExistingServices, IncidentInvestigationType.ModifyExistingService},
        {Software.FileAssociationExe, IncidentInvestigationType.ChangeDefaultFileAssociation},
        {Software.PersistenceAppCertDlls, IncidentInvestigationType.PersistenceRegAppCertDlls}
    };

    /// <summary>
    /// Software values that give a type but not a scenario. A hit here leaves isScenario false, so
    /// no count entry is recorded for the key.
    /// </summary>
    private static readonly IReadOnlyDictionary<Software, IncidentInvestigationType> _softwareTypesMapping = new Dictionary<Software, IncidentInvestigationType>
    {
        {Software.ScheduledTasks, IncidentInvestigationType.ScheduledTask},
        {Software.RDPClient, IncidentInvestigationType.RdpConnections},
        {Software.ExecutionBamDam, IncidentInvestigationType.ExecutionRegBamDam},
        {Software.ExecutionAmCache, IncidentInvestigationType.ExecutionRegAmCache},
        {Software.ExecutionSysCache, IncidentInvestigationType.ExecutionRegSysCache},
        {Software.ExecutionUserAssists, IncidentInvestigationType.ExecutionRegUserAssists}
    };

    /// <summary>
    /// Fallback table keyed by the key's descriptor, consulted only when neither Software table
    /// matches; every hit counts as a scenario. Five different sub-kinds all map to
    /// RecentDocuments.
    /// </summary>
    private static readonly
    IReadOnlyDictionary<ArtifactSubKind, IncidentInvestigationType> _sysRegTypesMapping =
    new Dictionary<ArtifactSubKind, IncidentInvestigationType>
    {
        {ArtifactSubKind.StartUpCommand, IncidentInvestigationType.Startup},
        {ArtifactSubKind.RecentOpenSavePIDLMRU, IncidentInvestigationType.RecentOpenSavePidl},
        {ArtifactSubKind.ExecutionShimCache, IncidentInvestigationType.ExecutionRegShimCache},
        {ArtifactSubKind.RecentDocumentsPDFs, IncidentInvestigationType.RecentDocuments},
        {ArtifactSubKind.RecentDocumentsOfficeDocuments, IncidentInvestigationType.RecentDocuments},
        {ArtifactSubKind.RecentDocumentsPictures, IncidentInvestigationType.RecentDocuments},
        {ArtifactSubKind.RecentDocumentsVideos, IncidentInvestigationType.RecentDocuments},
        {ArtifactSubKind.RecentDocumentsOther, IncidentInvestigationType.RecentDocuments},
        {ArtifactSubKind.ExecutionMuiCache, IncidentInvestigationType.ExecutionRegMuiCache},
        {ArtifactSubKind.PersistenceShimDatabases, IncidentInvestigationType.PersistenceRegShimDatabases},
        {ArtifactSubKind.PersistenceSilentProcessExit, IncidentInvestigationType.PersistenceRegSilentProcessExit},
        {ArtifactSubKind.PersistenceStartupFolders, IncidentInvestigationType.PersistenceRegStartupFolders},
    };

    /// <summary>
    /// Converts the registry data of the key into incident investigation items.
    /// </summary>
    /// <param name="key">Registry key with its items and child keys.</param>
    /// <param name="userName">User name written to the items of the key, if any.</param>
    /// <param name="list">The list where converted items will be saved.</param>
    /// <param name="profileItemTypeDictionary">The dictionary where items data types and counts will be saved.</param>
    public static void CollectArtifacts(
        IRegistryKey key,
        string userName,
        List<IKeyAbstractionWithReferenceItem> list,
        IDictionary<IRegistryKey, Tuple<IncidentInvestigationType, int>> profileItemTypeDictionary)
    {
        // The classification decides both which resolver runs and whether the key gets an entry in
        // profileItemTypeDictionary.
        IncidentInvestigationType type = GetType(key, out bool isScenario);

        Func<IRegistryKey, IReadOnlyCollection<IItemBase>,
        IEnumerable<IKeyAbstractionWithReferenceItem>> profileItemSelector;

        switch (type)
        {
            case IncidentInvestigationType.None:
            // Unclassified keys yield nothing themselves. Only SoftwareRecord keys are descended
            // into, and each child is classified and resolved on its own with the same list and
            // dictionary; other unclassified keys are dropped together with their children.
            if (key is SoftwareRecord)
            {
                EnumerableExtensions.ForEach<IRegistryKey>(key.ReadOnlyChildren(),
                    child => CollectArtifacts(child, userName, list, profileItemTypeDictionary));
            }

            return;

            // Each case chooses the converter; it later receives the key and the materialized
            // snapshot of its items.
            case IncidentInvestigationType.ModifyExistingService:
            profileItemSelector = ResolveServices;
            break;

            case IncidentInvestigationType.ScheduledTask:
            profileItemSelector = ResolveScheduledTasks;
            break;

            case IncidentInvestigationType.RdpConnections:
            profileItemSelector = ResolveRdp;
            break;

            // UserAssist items go through ResolveGeneric, which also parses an execution count.
            case IncidentInvestigationType.ExecutionRegUserAssists:
            profileItemSelector = ResolveGeneric;
            break;

            case IncidentInvestigationType.ExecutionRegAmCache:
            profileItemSelector = ResolveAm;
            break;

            case IncidentInvestigationType.ExecutionRegBamDam:
            profileItemSelector = ResolveBam;
            break;

            case IncidentInvestigationType.ExecutionRegSysCache:
            profileItemSelector = ResolveSysCache;
            break;

            // RecentOpenSavePidl items are not converted. With a user name, the selector only
            // stamps WAUserName onto each item that is an ItemBase and returns null, which the
            // caller replaces with an empty sequence. Without a user name the selector stays null,
            // so only the count is recorded.
            case IncidentInvestigationType.RecentOpenSavePidl:
            profileItemSelector = null;

            if (!string.IsNullOrEmpty(userName))
            {
                profileItemSelector = (registryKey, keyItems) =>
                {
                    foreach (ItemBase item in keyItems.OfType<ItemBase>())
                    {
                        item.SetColumnValue(RegistryColumnId.WAUserName, userName);
                    }

                    return null;
                };
            }

            break;

            // Types without a converter here, such as Startup, AppInitDlls or RecentDocuments,
            // contribute only a count, and only when they are scenarios.
            default:
            profileItemSelector = null;
            break;
        }

        // On this path GetAllItems is enumerated only to be counted, and nothing is added to list.
        if (profileItemSelector == null)
        {
            if (isScenario)
            {
                profileItemTypeDictionary[key] = Tuple.Create(type, GetAllItems(key).Count());
            }

            return;
        }

        // Materialized once, so the recorded count and the converter see the same snapshot and the
        // child keys are not read twice.
        IReadOnlyCollection<IItemBase> registryProfileItems = GetAllItems(key).ToList();

        if (isScenario)
        {
            // The indexer assignment overwrites an earlier entry for the same key instead of
            // throwing on a duplicate.
            profileItemTypeDictionary[key] = Tuple.Create(type, registryProfileItems.Count);
        }

        // Most resolvers are lazy LINQ queries or iterators, so AddRange is where they actually
        // run, including file reads and any exceptions they raise.
        list.AddRange(profileItemSelector(key, registryProfileItems)
            ?? Enumerable.Empty<IKeyAbstractionWithReferenceItem>());
    }

    /// <summary>
    /// Collects the items of each key returned by ReadOnlyChildren, then the key's own items, and
    /// drops null items; nothing recurses further. Example: key K with children A (2 items) and B
    /// (1 item) and 3 items of its own yields 6 items, A's first and K's last.
    /// </summary>
    private static IEnumerable<IItemBase> GetAllItems(IRegistryKey key)
    {
        return EnumerableExtensions.AsLazySequence<IRegistryKey>(key.ReadOnlyChildren())
            .Append(key)
            .SelectMany(subKey => EnumerableExtensions.AsLazySequence<IItemBase>(subKey.ReadOnlyItems()))
            .Where(item => item != null);
    }

    /// <summary>
    /// Compares the fourth backslash-separated segment (index 3) of the item's key path with value,
    /// ignoring case. Example: "A\B\C\Servers\host" has "Servers" there and so matches "Servers"; a
    /// path with fewer than four segments never matches.
    /// </summary>
    private static bool IsSequenceNumber(IItemBase item, string value)
    {
        string[] subKeys = item.KeyPath.Split(new[] { '\\' });

        return subKeys.Length >= 4 && !string.IsNullOrEmpty(subKeys[3]) &&
        TextUtil.AreEqualIgnoringCase(subKeys[3], value);
    }

    /// <summary>
    /// The Software classification wins, and the descriptor is consulted only when it yields None.
    /// Every key passed in must implement ISoftwareInfo, or the cast throws.
    /// </summary>
    private static IncidentInvestigationType GetType(IRegistryKey key, out bool isScenario)
    {
        IncidentInvestigationType type = GetType(((ISoftwareInfo)key).Software(), out isScenario);

        if (type != IncidentInvestigationType.None)
        {
            return type;
        }

        return GetType(key.Descriptor(), out isScenario);
    }

    /// <summary>
    /// The scenario table is checked first, and isScenario is true only on a hit there. A miss in
    /// both tables returns None with isScenario false.
    /// </summary>
    private static IncidentInvestigationType GetType(Software software, out bool isScenario)
    {
        IncidentInvestigationType type = GetValueForMapping(_softwareScenariosMapping, software);

        if (type != IncidentInvestigationType.None)
        {
            isScenario = true;

            return type;
        }

        isScenario = false;

        return GetValueForMapping(_softwareTypesMapping, software);
    }

    /// <summary>
    /// Sets isScenario to true even when the lookup returns None; CollectArtifacts returns on None
    /// without using the flag.
    /// </summary>
    private static IncidentInvestigationType GetType(ArtifactSubKind key,
    out bool isScenario)
    {
        isScenario = true;

        return GetValueForMapping(_sysRegTypesMapping, key);
    }

    /// <summary>
    /// A missing key maps to None, so None means both "no type" and "not found".
    /// </summary>
    private static IncidentInvestigationType GetValueForMapping<TKey>(
    IReadOnlyDictionary<TKey, IncidentInvestigationType> mapping, TKey key)
    {
        IncidentInvestigationType mappingScenario;

        if (!mapping.TryGetValue(key, out mappingScenario))
        {
            return IncidentInvestigationType.None;
        }

        return mappingScenario;
    }

    /// <summary>
    /// Returns the fifth path segment (index 4), or null when the path has fewer than five
    /// segments. Example: "A\B\C\Servers\host" gives "host". ResolveRdp groups the Servers items by
    /// this value, and paths that are too short fall into a single null-keyed group.
    /// </summary>
    private static string ExtractKeyPathCollectionItems(IItemBase key)
    {
        string[] keyParts = key.KeyPath.Split(new[] { '\\' });

        if (keyParts.Length < 5)
        {
            return null;
        }

        return keyParts[4];
    }

    /// <summary>
    /// The Tasks folder is located once per key and shared by all its items; Select is lazy, so
    /// each task is built while the caller enumerates.
    /// </summary>
    private static IEnumerable<ScheduledTaskItem> ResolveScheduledTasks(IRegistryKey key,
    IReadOnlyCollection<IItemBase> items)
    {
        string partitionRoot = GetFirstPartitionRootfolder(key.Profile());

        return items.Select(item => ResolveScheduledTask(item, key, partitionRoot));
    }

    /// <summary>
    /// Climbs from the profile file's directory to the nearest ancestor named by
    /// ServicesRootFolderName, then looks for a "Tasks" subfolder of that ancestor's parent.
    /// Example: a profile at R\S\config\hive gives R\S\Tasks. Returns null when the profile or its
    /// path is missing, when no such ancestor exists, or when there is no Tasks folder.
    /// </summary>
    private static string GetFirstPartitionRootfolder(IProfile profile)
    {
        string profilePath = profile != null
            ? ((Fennetor.Core.DataModel.Profile.IProfile)profile).Path
            : null;

        if (string.IsNullOrEmpty(profilePath))
        {
            return null;
        }

        using (FileInfo profileFile = FileInfoModel.Create(profilePath, 0ul, 0ul))
        {
            DirectoryInfo directory = profileFile?.Directory;

            // Each directory left behind is disposed as the walk moves up to its parent.
            while (directory != null && !ServicesRootFolderName.Equals(directory.Name))
            {
                using (DirectoryInfo current = directory)
                {
                    directory = current.Parent;
                }
            }

            if (directory == null)
            {
                return null;
            }

            // The ancestor, its parent and the Tasks folder are all disposed on exit; only the
            // full path string is returned.
            using (directory)
            using (DirectoryInfo parent = directory.Parent)
            using (DirectoryInfo tasksFolder = parent?.GetDirectories("Tasks").FirstOrDefault())
            {
                return tasksFolder?.FullName;
            }
        }
    }

    /// <summary>
    /// Fills the record from registry columns first, then runs the whitelist check and sets the
    /// disk and profile ids. When both a task path and a Tasks folder are known, the task XML
    /// overwrites several fields. UpdateData is called after every field has been assigned.
    /// </summary>
    private static ScheduledTaskItem ResolveScheduledTask(IItemBase key, IRegistryKey registryKey, string partitionRoot)
    {
        var scheduledTaskItem = new ScheduledTaskItem(key)
        {
            Path = key.GetString(RegistryColumnId.RegItemValue),
            TaskName = key.GetString(RegistryColumnId.RegItemName),
            Hash = key.GetString(RegistryColumnId.Hash),
            Version = key.GetString(RegistryColumnId.VersionId),
            Source = key.GetString(RegistryColumnId.Source),
            Author = key.GetString(RegistryColumnId.Author),
            Description = key.GetString(RegistryColumnId.Description),
            Uri = key.GetString(RegistryColumnId.URI),
            SecurityDescriptor = key.GetString(RegistryColumnId.SecurityDescriptor),
            Actions = key.GetString(RegistryColumnId.Actions),
            Schema = key.GetString(RegistryColumnId.Schema),
            Data = key.GetString(RegistryColumnId.Data),
            Date = key.GetString(RegistryColumnId.Date),
            DynamicInfo = key.GetDateTime(RegistryColumnId.LastExecutedTimeUtc)
        };

        // The whitelist check runs on the registry values, before FillTaskInfo can replace
        // Description, Author and the other fields.
        scheduledTaskItem.CheckWhitelisted();

        // Without a profile, the disk id and profile id stay unset on the item.
        if (registryKey.Profile() != null)
        {
            ((DiskBackedEntity<ScheduledTaskItem>)scheduledTaskItem).SetDiskId(registryKey.Profile().DiskId);
            ((ProfileRecord2<ScheduledTaskItem>)scheduledTaskItem).SetProfileId(((IKeyAbstraction)registryKey.Profile()).Id);
        }

        if (!string.IsNullOrEmpty(scheduledTaskItem.Path) && !string.IsNullOrEmpty(partitionRoot))
        {
            FillTaskInfo(scheduledTaskItem, partitionRoot);
        }

        scheduledTaskItem.UpdateData();

        return scheduledTaskItem;
    }

    private static void FillTaskInfo(ScheduledTaskItem scheduledTaskItem, string partitionRootFolderPath)
    {
        // Leading backslashes are trimmed, so "\Sub\Task" becomes "Sub\Task" before it is combined
        // with the Tasks folder path.
        string filePath = Path.Combine(partitionRootFolderPath, scheduledTaskItem.Path.TrimStart('\\'));
        using (FileInfo file = FileInfoModel.Create(filePath, 0ul, 0ul))
        using (Fennetor.IO.Stream stream = file != null ? file.CreateByteStream() : null)
        {
            // A missing file is logged as a message and an unopenable one as an error; in both
            // cases the item keeps its registry values.
            if (file == null || !file.Exists)
            {
                ((IBasicLogger)AppServices.SecondaryStore).LogMessage("Cannot find {0} to extract additional scheduled task data", filePath);
                return;
            }

            if (stream == null)
            {
                AppServices.SecondaryStore.LogError("Cannot open {0} to extract additional scheduled task data", file.FullName);
                return;
            }

            // With XmlResolver set to null, external resources referenced by the document are not
            // resolved while it loads.
            XmlDocument xmlDocument = new XmlDocument { XmlResolver = null };
            try
            {
                xmlDocument.Load(stream);
            }
            catch (XmlException ex)
            {
                AppServices.SecondaryStore.LogError("Error reading scheduled task data from {0}: {1}", file.FullName, ex.Message);
                return;
            }

            // Each field takes the first element anywhere in the document with that local name,
            // whatever its namespace. A missing element sets the field to empty, replacing the
            // registry value.
            var descriptionNode = xmlDocument.SelectSingleNode("//*[local-name()='Description']");
            scheduledTaskItem.Description = descriptionNode?.InnerText ?? string.Empty;

            var sourceNode = xmlDocument.SelectSingleNode("//*[local-name()='Source']");
            scheduledTaskItem.Source = sourceNode?.InnerText ?? string.Empty;

            var authorNode = xmlDocument.SelectSingleNode("//*[local-name()='Author']");
            scheduledTaskItem.Author = authorNode?.InnerText ?? string.Empty;

            var uriNode = xmlDocument.SelectSingleNode("//*[local-name()='URI']");
            scheduledTaskItem.Uri = uriNode?.InnerText ?? string.Empty;

            var dateNode = xmlDocument.SelectSingleNode("//*[local-name()='Date']");
            scheduledTaskItem.Date = dateNode?.InnerText ?? string.Empty;

            var dataNode = xmlDocument.SelectSingleNode("//*[local-name()='Data']");
            scheduledTaskItem.Data = dataNode?.InnerText ?? string.Empty;

            var versionNode = xmlDocument.SelectSingleNode("//*[local-name()='Version']");
            scheduledTaskItem.Version = versionNode?.InnerText ?? string.Empty;

            var securityDescriptorNode = xmlDocument.SelectSingleNode("//*[local-name()='SecurityDescriptor']");
            scheduledTaskItem.SecurityDescriptor = securityDescriptorNode?.InnerText ?? string.Empty;

            var userIdNode = xmlDocument.SelectSingleNode("//*[local-name()='UserId']");
            scheduledTaskItem.UserId = userIdNode?.InnerText ?? string.Empty;

            var logonTypeNode = xmlDocument.SelectSingleNode("//*[local-name()='LogonType']");
            scheduledTaskItem.LogonType = logonTypeNode?.InnerText ?? string.Empty;

            var runLevelNode = xmlDocument.SelectSingleNode("//*[local-name()='RunLevel']");
            scheduledTaskItem.RunLevel = runLevelNode?.InnerText ?? string.Empty;

            var commandNode = xmlDocument.SelectSingleNode("//*[local-name()='Command']");
            scheduledTaskItem.Command = commandNode?.InnerText ?? string.Empty;

            var argumentsNode = xmlDocument.SelectSingleNode("//*[local-name()='Arguments']");
            scheduledTaskItem.Arguments = argumentsNode?.InnerText ?? string.Empty;

            var triggersNode = xmlDocument.SelectSingleNode("//*[local-name()='Triggers']");
            // Triggers is set only when the element exists, by joining the names of its child
            // nodes: children LogonTrigger and TimeTrigger give "LogonTrigger, TimeTrigger".
            if (triggersNode != null)
            {
                scheduledTaskItem.Triggers = string.Join(", ", triggersNode.ChildNodes.OfType<XmlNode>().Select(
                trigNode => trigNode.Name));
            }
        }
    }

    /// <summary>
    /// Builds two kinds of RemoteConnection: one per item whose fourth path segment is "Default",
    /// and one per server group under "Servers". Both queries are materialized into result before
    /// it is returned.
    /// </summary>
    private static IEnumerable<IKeyAbstractionWithReferenceItem> ResolveRdp(
    IRegistryKey key, IReadOnlyCollection<IItemBase> items)
    {
        var result = new List<IKeyAbstractionWithReferenceItem>();

        // Each Default item becomes a connection that records its value name as RemoteConnectID
        // and its file path column as ConnectComp.
        var remoteConnections = from item in items
        where IsSequenceNumber(item, "Default")
        select new RemoteConnection((IProfileItemKeyAbstraction)item)
        {
            ArtifactPath = ArtifactFactory.OpenPath(item.KeyPath),
            RemoteConnectID = item.GetString(RegistryColumnId.RegValueName),
            ConnectComp = item.GetString(RegistryColumnId.Filepath),
            ConnectionType = Verbosity.Detailed,
            RemoteConnectionSourceType = ResultKind.Result0
        };

        result.AddRange(remoteConnections);

        // Servers items are grouped by their fifth path segment, so each server yields one
        // connection however many values it has.
        var regDataRoot = from item in items
        where IsSequenceNumber(item, "Servers")
        group item by ExtractKeyPathCollectionItems(item);

        // The connection is anchored to the group's UsernameHint item when there is one, otherwise
        // to its first item; GroupBy never yields empty groups, so First always finds an item.
        // UserName stays null without a hint.
        var serverData = from serverInfo in regDataRoot
        let userNameHint = serverInfo.FirstOrDefault(u => TextUtil.AreEqualIgnoringCase("UsernameHint",
        u.GetString(RegistryColumnId.RegItemName)))
        select new RemoteConnection((IProfileItemKeyAbstraction)(userNameHint ?? serverInfo.First()))
        {
            TargetComp = serverInfo.Key,
            ConnectionType = Verbosity.Detailed,
            RemoteConnectionSourceType = ResultKind.Result0,
            UserName = userNameHint?.GetString(RegistryColumnId.RegItemValue)
        };

        result.AddRange(serverData);

        return result;
    }

    /// <summary>
    /// Iterator that builds one ModifyExistingServiceItem per item during enumeration;
    /// IsWhitelisted is computed after ServiceName and Library are set.
    /// </summary>
    private static IEnumerable<IKeyAbstractionWithReferenceItem> ResolveServices(
    IRegistryKey key, IReadOnlyCollection<IItemBase> items)
    {
        foreach (IItemBase item in items)
        {
            var service = new ModifyExistingServiceItem(item)
            {
                ServiceName = item.GetString(RegistryColumnId.RegItemName),
                Library = item.GetString(RegistryColumnId.ServiceLibrary)
            };
            service.IsWhitelisted = service.IsServiceWhitelisted();
            yield return service;
        }
    }

    /// <summary>
    /// Items are grouped by exact key path with the default string comparer, so differently cased
    /// paths form separate groups; ExtractIt turns each group into records.
    /// </summary>
    private static IEnumerable<IKeyAbstractionWithReferenceItem> ResolveBam(
    IRegistryKey key, IReadOnlyCollection<IItemBase> items)
    {
        return items.GroupBy(item => item.KeyPath).SelectMany(ExtractIt);
    }

    /// <summary>
    /// One record per item, in input order, built lazily.
    /// </summary>
    private static IEnumerable<IKeyAbstractionWithReferenceItem> ResolveAm(
    IRegistryKey keyInfo, IReadOnlyCollection<IItemBase> items)
    {
        return from item in items
        select ResolveAmItem(item);
    }

    /// <summary>
    /// Sha1 is the file id with leading zeros trimmed by ResolveFileId. Date comes from the item's
    /// last write time, not from a column value.
    /// </summary>
    private static IKeyAbstractionWithReferenceItem ResolveAmItem(IItemBase item)
    {
        var result = new EvidenceOfExecutionItem(item, IncidentInvestigationType.ExecutionRegAmCache)
        {
            ServiceName = item.GetString(RegistryColumnId.RegItemValue),
            ProgramId = item.GetString(RegistryColumnId.ApplicationId),
            Sha1 = ResolveFileId(item.GetString(RegistryColumnId.FileId)),
            Version = item.GetString(RegistryColumnId.VersionId),
            ProductName = item.GetString(RegistryColumnId.ProductId),
            Publisher = item.GetString(RegistryColumnId.Publisher),
            LowerCaseLongPath = item.GetString(RegistryColumnId.LowerCaseLongPath),
            LongPathHash = item.GetString(RegistryColumnId.Hash),
            BinFileVersion = item.GetString(RegistryColumnId.FileVersion),
            OSComponent = item.GetBool(RegistryColumnId.IsOSComponent),
            DataSourceType = ItemType.Type4,
            Date = item.LastWriteTime
        };

        if (!string.IsNullOrEmpty(result.FileId))
        {
            result.FileExtension = FileUtils.GetFileExtension(result.ServiceName);
        }

        return result;
    }

    /// <summary>
    /// Strips at most four leading '0' characters, and null passes through. Examples: "0000abc"
    /// gives "abc", "000000ab" gives "00ab", "00" gives an empty string, and "abc" is unchanged.
    /// </summary>
    private static string ResolveFileId(string id)
    {
        if (id == null)
        {
            return null;
        }

        var pos = 0;

        while (pos < Math.Min(4, id.Length) && id[pos] == '0')
        {
            pos++;
        }

        if (pos > 0)
        {
            return id.Substring(pos);
        }

        return id;
    }

    private static IEnumerable<IKeyAbstractionWithReferenceItem> 
        ResolveSysCache(IRegistryKey key, IReadOnlyCollection<IItemBase> items)
    {
        // A key without a profile gives no disk, and the long paths then stay empty.
        var registryFile = key.Profile()?.Disk;

        // One record per item, built lazily, with every item sharing the same disk.
        return from item in items
               select CreateSysCache(item, registryFile);
    }

    /// <summary>
    /// Sha1 and the long path both come from the file id column. Date is assigned only when
    /// LastExecutedTimeUtc is not the default value.
    /// </summary>
    private static IKeyAbstractionWithReferenceItem CreateSysCache(IItemBase item, IVolume registryFile)
    {
        string fileId = item.GetString(RegistryColumnId.FileId);
        string fileHandle = item.GetString(RegistryColumnId.FileHandler);

        var error = new EvidenceOfExecutionItem(item, IncidentInvestigationType.ExecutionRegSysCache)
        {
            DataSourceType = ItemType.Type5,
            FileHandle = fileHandle,
            Sha1 = ResolveFileId(fileId),
            LowerCaseLongPath = ResolveLowerCaseLongPath(fileHandle, fileId, registryFile)
        };

        var dateTime = item.GetDateTime(RegistryColumnId.LastExecutedTimeUtc);

        if (!TimeFormatHelper.IsDefault(dateTime))
        {
            error.Date = dateTime;
        }

        return error;
    }

    /// <summary>
    /// Returns empty unless there is a volume with disks, a non-empty id and a handle that parses
    /// as an unsigned integer. For each disk it opens the SpecialVeraCryptPattern file with the
    /// handle. When that file's SHA-1 hex string equals id, ignoring case, it scans the file's
    /// directory for an entry whose NativeAddress equals the handle and returns that entry's full
    /// name.
    /// </summary>
    private static string ResolveLowerCaseLongPath(string idHandle, string id, IVolume hive)
    {
        if (hive == null || string.IsNullOrEmpty(id) || hive.Disks().Count == 0)
        {
            return string.Empty;
        }

        // A non-numeric, negative or empty handle returns empty; "42" parses to 42.
        if (!ulong.TryParse(idHandle, out ulong handleId))
        {
            return string.Empty;
        }

        // Disks that fail the existence or hash check are skipped, and the first matching file on
        // any disk is returned. A hash match without a matching entry moves on to the next disk.
        foreach (IDisk partitionInfo in hive.Disks())
        {
            string specialVeraCryptFile = partitionInfo.GetLocation() + "\\" + SpecialVeraCryptPattern;
            using (var file = FileInfoModel.Create(specialVeraCryptFile, handleId, 0ul))
            {
                if (file == null || !file.Exists)
                {
                    AppServices.SecondaryStore.Trace("For inum = {0} cannot find mapping file in partition: {1}", handleId, partitionInfo.GetLocation());
                    continue;
                }

                byte[] sha1 = file.GetSha1();
                if (sha1 == null || !TextUtil.AreEqualIgnoringCase(id, HashHelper.GetHashString(sha1)))
                {
                    continue;
                }

                foreach (FileInfo filePath in file.Directory.GetFiles("*.*"))
                {
                    // Every FileInfo the scan produces is disposed, including the ones that are
                    // skipped.
                    using (filePath)
                    {
                        if (filePath.NativeAddress != handleId)
                        {
                            continue;
                        }

                        return filePath.FullName;
                    }
                }
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// UserAssist records: one per item, holding the value name, the application name, the last
    /// write time and the parsed execution count.
    /// </summary>
    private static IEnumerable<IKeyAbstractionWithReferenceItem> ResolveGeneric(IRegistryKey key, IReadOnlyCollection<IItemBase> items)
    {
        return from item in items
               select new EvidenceOfExecutionItem(item, IncidentInvestigationType.ExecutionRegUserAssists)
               {
                   ServiceName = item.GetString(RegistryColumnId.RegValueName),
                   ProgramId = item.GetString(RegistryColumnId.ApplicationName),
                   Date = item.GetDateTime(RegistryColumnId.LastWriteTimeUtc),
                   NumberOfExecutions = ResolveExecutioncount(item),
                   DataSourceType = ItemType.Type2
               };
    }

    /// <summary>
    /// Returns 0 when the column is empty or is not a valid int, because TryParse writes 0 on
    /// failure: "12" gives 12 and "x" gives 0.
    /// </summary>
    private static int ResolveExecutioncount(IItemBase item)
    {
        int count = 0;

        string numberOfExecutedValue =
        item.GetString(RegistryColumnId.ApplicationExecutionCount);

        if (!string.IsNullOrEmpty(numberOfExecutedValue))
        {
            int.TryParse(numberOfExecutedValue, out count);
        }

        return count;
    }

    /// <summary>
    /// Each group shares one key path, and its last non-empty segment becomes the security id:
    /// "A\B\C\" gives "C", because empty entries are removed. An empty or all-backslash path yields
    /// no records.
    /// </summary>
    private static IEnumerable<IKeyAbstractionWithReferenceItem> ExtractIt(IGrouping<string, IItemBase> group)
    {
        var keyArray = group.Key.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);

        if (!keyArray.Any())
        {
            yield break;
        }

        string securityId = keyArray.Last();

        foreach (IItemBase currentItem in group)
        {
            string itemName = currentItem.GetString(RegistryColumnId.RegItemName);

            // Values named SequenceNumber or Version, in any letter case, produce no record.
            if (TextUtil.AreEqualIgnoringCase(itemName, "SequenceNumber") || TextUtil.AreEqualIgnoringCase(itemName, "Version"))
            {
                continue;
            }

            string itemValue = currentItem.GetString(RegistryColumnId.RegItemValue);

            var itemTimestamp = currentItem.GetDateTime(RegistryColumnId.LastExecutedTimeUtc);

            // Each remaining value becomes a record with its name as ServiceName and its raw value
            // as FailureReason; a default timestamp becomes a null Date.
            var item = new EvidenceOfExecutionItem(currentItem, IncidentInvestigationType.ExecutionRegBamDam)
            {
                SecurityID = securityId,
                ServiceName = itemName,
                FailureReason = itemValue,
                Date = TimeFormatHelper.IsDefault(itemTimestamp) ? default(DateTime?) : itemTimestamp,
                DataSourceType = ItemType.Type1
            };

            yield return item;
        }
    }
}
