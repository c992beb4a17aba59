/*
 * Describes a selection as a case explorer item, a key abstraction and a target view.
 */
using System;
using System.Runtime.Serialization;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.Selection
{
	[Serializable]
	[DataContract]
	public sealed class SelectionInfo
	{
		public SelectionInfo(CaseExplorerItem caseExplorerItem, IKeyAbstraction keyAbstraction, SelectionTarget target)
		{
			CaseExplorerItem = caseExplorerItem;
			KeyAbstraction = keyAbstraction;
			Target = target;
		}

		/// <summary>
		/// Only Target and CaseExplorerItem carry DataMember, so only they take part in
		/// data-contract serialization.
		/// </summary>
		[DataMember]
		public SelectionTarget Target { get; set; }

		[DataMember]
		public CaseExplorerItem CaseExplorerItem { get; set; }

		/// <summary>
		/// Defaults to true.
		/// </summary>
		public bool ActivateView { get; set; } = true;

		public IKeyAbstraction KeyAbstraction { get; }
	}
}
