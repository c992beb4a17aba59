/*
 * YARA scan settings: a file size limit flag with its maximum size, and the list of selected rule
 * files.
 */
using System.Collections.Generic;

namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    public interface IYaraScan
    {
        int YaraMaxSize { get; }
        bool YaraFileSizeLimit { get; }

        List<string> SelectedYaraRuleFiles { get; }
    }
}
