/*
 * Builds the context menu entries for one task from its TaskInfoModel, returning them as a mutable
 * list.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.Tasks
{
    using System.Collections.Generic;

    using global::EvidenceCenter.ViewDataProvider.Tasks;

    public interface ITaskPanelCommandsController
    {
        IList<IMenuButtonItemModel> CreateItemContextMenuItems(TaskInfoModel model);
    }
}
