/*
 * Persisted options for the case tree: the selected item, per-node states and an active flag, with
 * a case identifier that is kept out of XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using EvidenceCenter.Base.UI.Options;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
	public class CaseTreeOptions : BaseOptions
	{
		public CaseExplorerItem SelectedItem;

		/// <summary>
		/// XmlIgnore keeps CaseId out of the XML output, so it must be set again after loading.
		/// </summary>
		[XmlIgnore]
		public int CaseId;

		public List<CaseTreeNodeState> NodeStates = new List<CaseTreeNodeState>();

		public bool IsActive = true;

		/// <summary>
		/// XmlSerializer needs this public parameterless constructor.
		/// </summary>
		[Obsolete("For serialization only")]
		public CaseTreeOptions()
		{
		}

		public CaseTreeOptions(IEnumerable<CaseTreeNodeState> nodeStates, CaseExplorerItem selectedItem)
		{
			// ToList copies the sequence, and a null argument throws.
			NodeStates = nodeStates.ToList();
			SelectedItem = selectedItem;
		}
	}
}
