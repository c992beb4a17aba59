/*
 * Empty serializable base type for saved control state holders.
 */
using System;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.WindowStateSaving
{
	[Serializable]
	public class StateHolder
	{
	}
}
