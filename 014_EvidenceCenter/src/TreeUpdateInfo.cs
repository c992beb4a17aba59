/*
 * Bundles one tree refresh: a case tree diff, the model, the selected item and two flags.
 */
using EvidenceCenter.Ui.Controller.Tree;

public class TreeUpdateInfo
		{
			public CaseTreeDiff Diff;
			public CaseExplorerModel CaseExplorerModel;
			public CaseExplorerItem SelectedItem;
			public bool ActivateItemListForSelectedItem;
			public bool FiltersChanged;
		}
