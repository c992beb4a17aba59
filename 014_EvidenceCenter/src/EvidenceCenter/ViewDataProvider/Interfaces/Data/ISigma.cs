/*
 * Exposes the list of selected Sigma rule files.
 */
using System.Collections.Generic;

namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    public interface ISigma
    {
        List<string> SelectedSigmaRuleFiles { get; }
    }
}
