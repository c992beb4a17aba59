/*
 * Holds one process-wide post-processing queue, created lazily by GetQueue; until GetQueue has
 * been called, both EnqueueFiles overloads return at once and drop the files or profiles passed
 * in.
 */
using System.Collections.Generic;

using EvidenceCenter.Base;

public class PostProcessing
{
    private static PostProcessorQueue queue;

    public static IProfileWriter GetQueue()
    {
        return queue ?? (queue = new PostProcessorQueue());
    }

    public static void EnqueueFiles(IEnumerable<IDbFile> files)
    {
        if (queue == null)
            return;

        foreach (var file in files)
        {
            queue.WriteDbFile(file);
        }
    }

    public static void EnqueueFiles(IEnumerable<IProfile> profiles)
    {
        if (queue == null)
            return;

        foreach (var profile in profiles)
        {
            queue.WriteProfile(profile);
        }
    }
}
