/*
 * Looks up product entries by id and splits the filtered analyzers into two lists of search
 * strategies, sending failures to the task logger given at construction.
 */
using System;
using System.Collections.Generic;
using Fennetor.Core;
using Fennetor.Core.Logging;

public sealed class ItemLoader : ItemSourceBase
{
    readonly ITaskLogger options;

    public ItemLoader(ITaskLogger scanOptions)
    {
        options = scanOptions;
    }

    public ProductFactories.Entry GetItem(int itemId)
    {
        // Exceptions from the lookup are routed to the logger instead of escaping to the caller.
        return ExceptionHelper.SafeLoggedHandler<ProductFactories.Entry>((IBasicLogger)options, () => ProductFactories.FindProfile(itemId), null, null, null);
    }

    public override void FindArtifacts(out List<IProfileSearchStrategy> primary, out List<IProfileSearchStrategy> secondary)
    {
        // The third argument fills secondary and the fourth fills primary, so swapping them would
        // exchange the two lists.
        AnalyzerFilter.PartitionProfileIds(AnalyzerFilter.GetFilteredAnalyzers(true, Array.Empty<OperatingSystems>()), (IBasicLogger)options, out secondary, out primary);
    }
}
