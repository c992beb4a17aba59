/*
 * Tree node holding one task status that is fixed at construction, with check handling inherited
 * from its base; its parent and children are plain settable fields.
 */
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;
using EvidenceCenter.ViewDataProvider.Tasks.Enums;

namespace EvidenceCenter.ViewDataProvider.Tasks
{
	public class TaskStatusModel : TreeNodeWithBasicCheckManagement
	{
		public TaskStatus Status => status;

		/// <summary>
		/// Always null, so callers get no display name from this node.
		/// </summary>
		public override string LocalizedName => null;

		public override IHierarchyProvider Parent
		{
			get => parent;
			set => parent = value;
		}

		private readonly TaskStatus										   status;

		private IHierarchyProvider										   parent;

		private ITreeNodeCollection										   children;

		/// <summary>
		/// Leaves status at its type's default value.
		/// </summary>
		protected TaskStatusModel()
		{
		}

		public TaskStatusModel(TaskStatus status)
		{
			this.status = status;
		}

		public override ITreeNodeCollection Children
		{
			get => children;
			set => children = value;
		}
	}
}
