/*
 * Supplies icon names for case explorer items, a top-level icon name, and display names for
 * history types.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Ui.Controller.Tree;
using System;

namespace EvidenceCenter.Ui.Interface
{
    public interface ITreeIconHelper
    {
        String GetIconName(CaseExplorerItem item, CaseExplorerModel caseExplorerModel);
        String TopLevelIco { get; }
        String GetDisplayName(HistoryType type);
    }
}
