using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace EvidenceCenter.Launcher.Model
{
    /// <summary>
    /// The licence's modules as shown on the splash screen: each module name with whether the
    /// licence enables it, enabled modules first.
    /// </summary>
    public class FeatureModuleCollection : ObservableCollection<KeyValuePair<string, bool>>
    {
        public void Fill(IReadOnlyList<string> enabledModules, IReadOnlyList<string> disabledModules)
        {
            Clear();
            foreach (var module in enabledModules)
            {
                Add(new KeyValuePair<string, bool>(module, true));
            }

            foreach (var module in disabledModules)
            {
                Add(new KeyValuePair<string, bool>(module, false));
            }
        }
    }
}
