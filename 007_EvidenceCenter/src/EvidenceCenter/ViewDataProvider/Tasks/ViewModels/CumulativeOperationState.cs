/*
 * Combines operation states into one that succeeds only when all added states succeed; with no
 * states, IsSuccessful is true.
 */
using System.Collections.Generic;
using System.Linq;

namespace EvidenceCenter.ViewDataProvider.Tasks.ViewModels
{
	public class CumulativeOperationState : IOperationState
	{
		private readonly List<IOperationState> _states = new List<IOperationState>();
		
		public CumulativeOperationState()
		{
		}

		public CumulativeOperationState(List<IOperationState> states)
		{
			// The list is kept by reference, so later changes to it alter the outcome.
			_states = states;
		}

		public void AddState(IOperationState state)
		{
			_states.Add(state);
		}

		public bool IsSuccessful => _states.All(s => s.IsSuccessful);

		public void AddStateRange(IEnumerable<IOperationState> states)
		{
			_states.AddRange(states);
		}
	}
}
