/*
 * Extension method that maps a selection target to the view type that should display it.
 */
using EvidenceCenter.Ui.Controller;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.Selection
{
	public static class SelectionTargetHelper
	{
		public static ViewType ToViewType(this SelectionTarget selectionTarget)
		{
			// The mapping is not one-to-one. Both Structure and Overview resolve to
			// ArtifactsPanel, so a ViewType cannot be mapped back to a unique target. Any target
			// not listed, including values added to the enum later, falls through to
			// ViewType.None.
			switch (selectionTarget)
			{
				case SelectionTarget.IncidentInvestigation:
					return ViewType.IncidentInvestigation;
				case SelectionTarget.Dashboard:
					return ViewType.Dashboard;
				case SelectionTarget.SearchResults:
					return ViewType.SearchResults;
				case SelectionTarget.FilePanel:
					return ViewType.FilePanel;
				case SelectionTarget.Structure:
					return ViewType.ArtifactsPanel;
				case SelectionTarget.TimelinePanel:
					return ViewType.TimelinePanel;
				case SelectionTarget.PictureViewer:
					return ViewType.PictureViewer;
				case SelectionTarget.Overview:
					return ViewType.ArtifactsPanel;
				case SelectionTarget.Tasks:
					return ViewType.TaskManager;
				case SelectionTarget.ConnectionGraph:
					return ViewType.ConnectionGraph;
				case SelectionTarget.Bookmarks:
					return ViewType.Bookmarks;
				default:
					return ViewType.None;
			}
		}
	}
}
