/*
 * Supplies the case tree view. ReadCaseView builds a CaseExplorerModel from a set of filter
 * criterion options, a checkStopped callback and a performance-data object. AddCounts takes a
 * model such as that result together with an ITaskController, and GetLatestMarker returns a
 * DbUpdateMarker.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.DataModel.SimpleFilters.Base;
using EvidenceCenter.Ui.Controller.Tree;
using EvidenceCenter.ViewDataProvider.Interfaces.Data;

namespace EvidenceCenter.Ui.Interface.CaseTree
{
    public interface ICaseTreeDataProvider
    {
        CaseExplorerModel ReadCaseView(IReadOnlyCollection<IAtomicCriterionOption> filters, Func<bool> checkStopped, CaseExplorerPerformanceData performanceData);
        void AddCounts(CaseExplorerModel result, ITaskController taskController);

        DbUpdateMarker GetLatestMarker();
    }
}
