/*
 * Base view model contract exposing a model Guid, a per-instance Guid, a validity flag, a settings
 * container name and the result it returns.
 */
using EvidenceCenter.ViewDataProvider.Results;
using System;
using System.ComponentModel;

namespace EvidenceCenter.ViewDataProvider.Interfaces
{
	public interface IViewModelBase : INotifyPropertyChanged
	{
		Guid ModelGuid
		{
			get;
		}
		Guid InstanceGuid
		{
			get;
		}
		bool IsValid
		{
			get;
		}
		string SettingsContainerName
		{
			get;
		}
		IReturnedResult ExtractResult
		{
			get;
		}
	}
}
