/*
 * Immutable record pairing a view model's identifier and runtime type with the result it returned.
 * The values are set once in the constructor and exposed read-only.
 */
using System;

namespace EvidenceCenter.ViewDataProvider.Results
{
	public class ViewModelDescriptor : IViewModelDescriptor
	{
		private readonly Guid modelGuid;
		private readonly Type modelType;
		private readonly IReturnedResult returnedResult;

		public ViewModelDescriptor(Guid modelGuid, Type modelType, IReturnedResult returnedResult)
		{
			this.modelGuid = modelGuid;
			this.modelType = modelType;
			this.returnedResult = returnedResult;
		}

		public Guid ModelGuid => modelGuid;

		public Type ModelType => modelType;

		public IReturnedResult ReturnedResult => returnedResult;
	}
}
