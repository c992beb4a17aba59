/*
 * Describes a view model by its Guid and its type, along with the result it returned.
 */
using EvidenceCenter.ViewDataProvider.Results;
using System;

namespace EvidenceCenter.ViewDataProvider.Results
{
	public interface IViewModelDescriptor
	{
		Guid ModelGuid
		{
			get;
		}

		Type ModelType
		{
			get;
		}

		IReturnedResult ReturnedResult
		{
			get;
		}
	}
}
