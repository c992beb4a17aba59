/*
 * Holds the flat list of case explorer items, the tree built from them and three timing figures,
 * and answers lookups over that list: whether any bookmark exists, profile-location and disk-image
 * items keyed by Id, and finding an item that matches another. The two dictionaries are built on
 * first read and cached in private fields. They are not rebuilt when ModelObjects changes later,
 * so ModelObjects should be filled before either property is read.
 */
using System.Collections.Generic;
using System.Linq;

namespace EvidenceCenter.Ui.Controller.Tree {
    public class CaseExplorerModel {
        public double DbReadTimeMs;
        public double InstantiationTimeMs;
        public double CountCalculationMs;

        public List<CaseExplorerItem> ModelObjects;
        public CaseExplorerTree CaseExplorerTree;

        private IReadOnlyDictionary<int, CaseExplorerItem> profileItems;
        private IReadOnlyDictionary<int, CaseExplorerItem> diskItems;

        public bool HasBookmarks() {
            if (ModelObjects == null) {
                return false;
            }

            // Any stops at the first bookmark found, and an empty list gives false.
            return ModelObjects.Any(
                item => item.KeyAbstractionTypeId == (short) CaseExplorerTreeItemType.Bookmark);
        }
        
        public IReadOnlyDictionary<int, CaseExplorerItem> ProfileItems {
            get {
                if (profileItems == null) {
                    // ModelObjects must be non-null here, because Where throws on a null source;
                    // ToDictionary also throws if two profile items share an Id.
                    profileItems =
                        ModelObjects
                            .Where(
                                item =>
                                    item.KeyAbstractionTypeId ==
                                    (short) CaseExplorerTreeItemType.ProfileLocation).ToDictionary(
                                item => item.Id);
                }

                return profileItems;
            }
        }

        public IReadOnlyDictionary<int, CaseExplorerItem> DiskItems {
            get {
                if (diskItems == null) {
                    // Built and cached the same way as ProfileItems; duplicate disk-image Ids make
                    // ToDictionary throw.
                    diskItems =
                        ModelObjects
                            .Where(
                                item =>
                                    item.KeyAbstractionTypeId ==
                                    (short) CaseExplorerTreeItemType.HddImage).ToDictionary(
                                item => item.Id);
                }

                return diskItems;
            }
        }

        public CaseExplorerItem FindItem(CaseExplorerItem itemToFind) {
            // Returns the first item that IsEquals matches, or null when none does; a null
            // ModelObjects throws here.
            return ModelObjects.FirstOrDefault(item => CaseExplorerItem.IsEquals(item, itemToFind));
        }
    }
}
