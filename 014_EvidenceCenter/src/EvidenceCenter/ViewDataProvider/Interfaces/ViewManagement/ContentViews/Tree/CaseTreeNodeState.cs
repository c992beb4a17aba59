/*
 * A serializable pair of a tree node's 64-bit identifier and an integer state, with plain get and
 * set properties.
 */
using System;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
	[Serializable]
	public class CaseTreeNodeState
	{
		private ulong _uniqId;

		private int _state;

		public ulong UniqId
		{
			get { return _uniqId; }
			set { _uniqId = value; }
		}

		public int State
		{
			get { return _state; }
			set { _state = value; }
		}
	}
}
