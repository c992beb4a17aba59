/*
 * Declares conversions between case explorer items, key abstractions, profiles, bookmarks and
 * master-detail entities, so that a selection made in one form can be expressed in another.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    using System;
    using System.Collections.Generic;
    using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.Selection;
    using EvidenceCenter.Base;
    using ItemType = EvidenceCenter.Forms.MainForm.ItemType;

    public interface ISelectionHelper
    {
        ItemType GetCaseExplorerItemType(CaseExplorerItem caseExplorerItem);

        CaseExplorerItem GetCaseExplorerItem(OverviewType overviewType);

        /// <summary>
        /// Besides the returned item, it yields a second key abstraction through newKeyAbstraction,
        /// so callers must read both results.
        /// </summary>
        CaseExplorerItem GetCaseExplorerItem(IKeyAbstraction keyAbstraction, out IKeyAbstraction newKeyAbstraction);

        CaseExplorerItem GetCaseExplorerItem(IProfile profile);

        CaseExplorerItem GetCaseExplorerItem(IBookmark bookmark, IKeyAbstraction keyAbstraction);

        IKeyAbstraction GetKeyAbstraction(CaseExplorerItem selectedItem);

        /// <summary>
        /// Rebuilds a master-detail entity from its serialized string form.
        /// </summary>
        IMasterDetailEntity DeserializeMde(string serializedMde);
        IMasterDetailEntity GetPictureMasterDetailEntity(IProfile profile);
        IMasterDetailEntity GetMasterDetailEntity(CaseExplorerItem item);
        IMasterDetailEntity GetMasterDetailEntity(IKeyAbstraction keyAbstraction);
        IEnumerable<IMasterDetailEntity> GetSubprofileMdes(IProfile profile);
        /// <summary>
        /// For a graph selection, it returns read-only pairs that match each master-detail entity
        /// with its key abstraction type.
        /// </summary>
        IReadOnlyCollection<Tuple<KeyAbstractionType, IMasterDetailEntity>> GetConnectionMasterDetails(GraphSelectionInfo selectionInfo);
    }
}
