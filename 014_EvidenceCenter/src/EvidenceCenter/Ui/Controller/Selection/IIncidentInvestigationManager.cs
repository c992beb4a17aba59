/*
 * Case view manager that also finds the case explorer item for a given incident investigation
 * type.
 */
using EvidenceCenter.Base;

namespace EvidenceCenter.Ui.Controller.Selection
{
    public interface IIncidentInvestigationManager : ICaseViewManager, IDisposableBase
    {
        CaseExplorerItem GetCaseExplorerItemOfIncidentType(IncidentInvestigationType incidentType);
    }
}
