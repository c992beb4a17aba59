/*
 * An operation that receives its work through SetOperation, runs it with a cancellation token and
 * a logger, and reports its status, state, sub-operations and group, along with an error handler.
 */
using Fennetor.Core.Logging;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EvidenceCenter.ViewDataProvider.Tasks.ViewModels
{
	public interface IOperationNotifier
	{
		Action<IOperationNotifier> ErrorHandler { get; set; }
		string Status { get; set; }
		IOperationState State { get; set; }
		IList<IOperationNotifier> SubOperations { get; }
		void SetOperation(Action<IOperationNotifier> operation);
		Task<IOperationState> SafelyRunOperationAsync(CancellationToken token, IBasicLogger logger);
		OperationGroup Group { get; }
	}
}
