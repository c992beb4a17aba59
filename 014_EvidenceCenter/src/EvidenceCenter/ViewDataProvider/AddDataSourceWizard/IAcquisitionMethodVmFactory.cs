/*
 * Creates an INavigationMember from a call that takes no arguments.
 */
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    public interface IAcquisitionMethodVmFactory 
    {
        INavigationMember Create();
    }

}
