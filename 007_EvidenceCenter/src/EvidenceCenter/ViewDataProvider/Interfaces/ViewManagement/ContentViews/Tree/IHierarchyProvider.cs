/*
 * Contract for a tree node: identity through UniqueId and UniqueParentId, display state such as
 * name, icon, tooltip and text weight, check and radio state, visibility and expansion, and
 * structure through Parent, Children and Nodes.
 */
using EvidenceCenter.Forms.Controls.TreeViewImpl;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;
using System.ComponentModel;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
	public interface IHierarchyProvider : INotifyPropertyChanged
	{
		object Tag
		{
			get;
			set;
		}

		/// <summary>
		/// Level can only be read, while the parent link and the id links can be reassigned.
		/// </summary>
		uint Level
		{
			get;
		}

		ulong UniqueId
		{
			get;
			set;
		}

		ulong UniqueParentId
		{
			get;
			set;
		}
	    bool IsEnabled
		{
			get;
			set;
		}

	    bool IsExpanded
		{
			get;
			set;
		}

	    bool IsSelected
		{
			get;
			set;
		}
		/// <summary>
		/// IsChecked is nullable, so a checkbox can hold a third, undetermined state besides
		/// checked and unchecked.
		/// </summary>
		bool? IsChecked
		{
			get;
			set;
		}
		bool IsRadioButton
		{
			get;
			set;
		}

		bool CheckedVisible
		{
			get;
			set;
		}
		string Name
		{
			get;
			set;
		}
		string LocalizedName
		{
			get;
		}
		string ToolTip
		{
			get;
			set;
		}
		string IconPath
		{
			get;
			set;
		}
		string ImageKey
		{
			get;
			set;
		}

		string RadioGroup
		{
			get;
			set;
		}

		bool IsVisible
		{
			get;
			set;
		}

		bool IsNestedDatasourcesHidden
		{
			get;
			set;
		}

		string BookmarkColor
		{
			get;
			set;
		}

		bool IsDiskReady
		{
			get;
			set;
		}

		string StateImageKey
		{
			get;
			set;
		}

		string CountText
		{
			get;
			set;
		}

		TextType TextType
		{
			get;
			set;
		}

		ITreeNodeCollection Children
		{
			get;
			set;
		}

		IHierarchyProvider Parent
		{
			get;
			set;
		}

		void InsertChild(int index, IHierarchyProvider childNode);
		void SetCount(int count);
		void Remove();
		void Expand();
		ITreeNodeCollection Nodes { get; }
		int NodesCount { get; }
	}
}
