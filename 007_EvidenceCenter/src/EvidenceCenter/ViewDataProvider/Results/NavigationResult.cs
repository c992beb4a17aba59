/*
 * Wraps view models as descriptors holding their id, runtime type and extracted result, and
 * exposes those results on the base class's "Results" channel.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.ViewDataProvider.Interfaces;

namespace EvidenceCenter.ViewDataProvider.Results
{
	public class NavigationResult : ReturnedResultBase
	{
		private readonly IEnumerable<IViewModelDescriptor> viewModelResults;

		public NavigationResult(IEnumerable<IViewModelBase> viewModels)
		{
			// Select is lazy, so descriptors and ExtractResult are rebuilt on each enumeration. A
			// null input leaves both properties null.
			viewModelResults = viewModels?.Select(vm => new ViewModelDescriptor(vm.ModelGuid, vm.GetType(), vm.ExtractResult));
		}

		public IEnumerable<IViewModelDescriptor> ViewModelResults => viewModelResults;

		public IReadOnlyCollection<IReturnedResult> Results => ViewModelResults?.Select(descriptor => descriptor.ReturnedResult).ToList().AsReadOnly();
	}
}
