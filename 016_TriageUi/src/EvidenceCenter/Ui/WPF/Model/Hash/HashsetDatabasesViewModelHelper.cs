using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DbRepackLib;
using EvidenceCenter.Ui.Interface;
using EvidenceCenter.ViewDataProvider.Results;

namespace EvidenceCenter.Ui.WPF.Model.Hash
{
    /// <summary>
    /// The hash-set databases page's edits and their storage. The databases are the hash sets the
    /// profile search matches files against (HashSetDescriptor's store, kept by HashSetManager):
    /// the page edits copies of them and writes its changes back when it moves on.
    /// </summary>
    public static class HashsetDatabasesViewModelHelper
    {
        private static HashSetManager CreateManager() => new HashSetManager(EvidenceCenterGui.Instance.Logger);

        public static IEnumerable<HashsetDescriptor> LoadAllDescriptors()
        {
            return CreateManager().LoadItems().Select(stored => new HashsetDescriptor
            {
                Id = stored.Id,
                Label = stored.Label,
                Path = stored.Path,
                IsEnabled = stored.IsSelected,
                IsAlert = stored.Type == HashSetDescriptorType.Alert
            });
        }

        /// <summary>
        /// Adds the picked database to the page as a new one (Id 0): it is stored when the page
        /// saves. A dialog that returned no hash set adds nothing.
        /// </summary>
        public static void OnNewHashsetDbAdded(HashSetResult result, List<HashsetDescriptor> allDbs,
            ObservableCollection<HashSetModel> hashSets)
        {
            if (result == null)
            {
                return;
            }

            var descriptor = new HashsetDescriptor
            {
                Label = result.Label,
                Path = result.Path,
                Description = result.Description,
                IsEnabled = result.IsEnabled,
                IsAlert = result.Type == HashSetDescriptorType.Alert
            };
            allDbs.Add(descriptor);
            hashSets.Add(new HashSetModel(descriptor));
        }

        /// <summary>
        /// Takes the checked rows off the page. Stored databases are kept for deletion on save; one
        /// added on this page and not saved yet has nothing stored.
        /// </summary>
        public static void OnDeleteHashsetDatabase(ObservableCollection<HashSetModel> source,
            List<HashsetDescriptor> allDbs, List<HashsetDescriptor> descriptorsToDelete)
        {
            foreach (HashSetModel hashSet in source.Where(hashSet => hashSet.Checked).ToList())
            {
                source.Remove(hashSet);
                allDbs.Remove(hashSet.Descriptor);
                if (hashSet.Descriptor.Id > 0)
                {
                    descriptorsToDelete.Add(hashSet.Descriptor);
                }
            }
        }

        /// <summary>
        /// Writes the page's labels and enabled flags to the stored hash sets and stores the new
        /// ones, which get their Ids here. Stored sets no longer on the page stay until
        /// DeleteHashSets removes them with their data.
        /// </summary>
        public static void SaveDbModel(List<HashsetDescriptor> allDbs)
        {
            HashSetManager manager = CreateManager();
            List<IHashSetDescriptor> stored = manager.LoadItems().ToList();
            var added = new List<KeyValuePair<HashsetDescriptor, IHashSetDescriptor>>();

            foreach (HashsetDescriptor db in allDbs)
            {
                IHashSetDescriptor storedSet = db.Id > 0 ? stored.FirstOrDefault(s => s.Id == db.Id) : null;
                if (storedSet == null)
                {
                    HashSetDescriptorType type = db.IsAlert ? HashSetDescriptorType.Alert : HashSetDescriptorType.Trusted;
                    // The page's databases are hash list files (the dialog picks a file), so the
                    // data layout follows the file's size rather than a folder's file count.
                    storedSet = manager.CreateHashSet(db.Path, db.Label, type, true);
                    stored.Add(storedSet);
                    added.Add(new KeyValuePair<HashsetDescriptor, IHashSetDescriptor>(db, storedSet));
                }
                else
                {
                    storedSet.Label = db.Label;
                }

                storedSet.IsSelected = db.IsEnabled;
            }

            manager.UpdateItems(stored);

            foreach (KeyValuePair<HashsetDescriptor, IHashSetDescriptor> pair in added)
            {
                pair.Key.Id = pair.Value.Id;
                pair.Key.Label = pair.Value.Label;
            }
        }

        /// <summary>
        /// Removes the stored hash sets and clears their data folders.
        /// </summary>
        public static void DeleteHashSets(List<HashsetDescriptor> descriptorsToDelete)
        {
            HashSetManager manager = CreateManager();
            var ids = new HashSet<long>(descriptorsToDelete.Select(db => db.Id));
            manager.ProcessItems(manager.LoadItems().Where(stored => ids.Contains(stored.Id)).ToList());
        }

        /// <summary>
        /// Builds the data of the newly stored hash sets from their hash lists: a set whose data
        /// folder cannot be made is left without data (the manager logs why).
        /// </summary>
        public static void ProcessNewDescriptors(List<HashsetDescriptor> newDescriptors)
        {
            HashSetManager manager = CreateManager();
            List<IHashSetDescriptor> stored = manager.LoadItems().ToList();
            foreach (HashsetDescriptor db in newDescriptors)
            {
                int index = stored.FindIndex(storedSet => storedSet.Id == db.Id);
                if (index < 0)
                {
                    continue;
                }

                IHashSetDescriptor prepared = manager.PrepareItem(stored[index]);
                if (prepared == null)
                {
                    continue;
                }

                manager.ProcessItem(prepared);
                stored[index] = prepared;
            }

            manager.UpdateItems(stored);
        }
    }
}
