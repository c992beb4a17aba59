using System;
using System.Collections.Generic;
using Fennetor.Core;
using Fennetor.Core.Logging;

public sealed class ItemLoader : ItemSourceBase
{
    readonly ScanOptions2 options;

    public ItemLoader(ScanOptions2 scanOptions)
    {
        options = scanOptions;
    }

    public Entry GetItem(int itemId)
    {
        // Lookup errors are logged through the options object, which is cast to the logger here.
        return ExceptionHelper.SafeLoggedHandler<Entry>((IBasicLogger)options, () => ProductFactories.FindProfile(itemId), null, null, null);
    }

    public void FindArtifacts(out List<IProfileSource> primary, out List<IProfileSource> secondary)
    {
        // Profiles come from analyzers filtered with an empty operating-system list before being
        // split into the two lists.
        AnalyzerFilter.PartitionProfileIds(AnalyzerFilter.GetFilteredAnalyzers(true, Array.Empty<OperatingSystems>()), (IBasicLogger)options, out secondary, out primary);
    }
}
