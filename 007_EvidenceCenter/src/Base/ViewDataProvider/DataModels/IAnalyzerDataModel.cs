/*
 * Defines a tree node that also reports its data type and raises property-change notifications.
 */
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;
using System.ComponentModel;

namespace Base.ViewDataProvider.DataModels
{
	public interface IAnalyzerDataModel : IHierarchyProvider, INotifyPropertyChanged
	{
		DataTypeInfo DataTypeInfo
		{
			get;
		}
	}
}
