/*
 * Searches configured folders for profiles and reports them. It builds two lists of search
 * strategies, item searchers and hash-set searchers, then scans each source folder with several
 * parallel scanners, one per group of searchers. When skin detection is selected, a picture scorer
 * flags each image profile that is found before it is reported. SearchProfiles must run first: it
 * creates the shared failure status and fills both searcher lists, which SearchFolder and the
 * scanners then read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.Core.Analyzers;
using Fennetor.Core.DataModel;
using Fennetor.IO;
using Fennetor.IO.Handles;
using Fennetor.IO.Model;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Hash;
using EvidenceCenter.DataModel.Images.View;
using EvidenceCenter.DataModel.Interfaces;

public sealed class FolderSearchTask : ProfileSearcher
{
    /// <summary>
    /// Supplies the base item and hash-set searchers through FindArtifacts each time analyzers are
    /// set up.
    /// </summary>
    private readonly ItemSourceBase imgStrategy;
    /// <summary>
    /// Recreated on every SearchProfiles call and shared by the scorer, every scanner and
    /// SetStageFail, so failures from all threads collect in one place.
    /// </summary>
    private TaskStatusAccumulator status;
    private List<IProfileSearchStrategy> itemSearchers;

    private List<IProfileSearchStrategy> hashSetSearchers;

    public FolderSearchTask(ITaskLogger options, ItemSourceBase imgStrategy) : base(options)
    {
        this.imgStrategy = imgStrategy;
    }

    protected override void SearchProfiles(ProfileSearcherConfiguration sink, ICancellableTask context)
    {
        // Status must exist before setup and scanning, because the scorer's Initialize and each
        // PageScanner receive it.
        status = new TaskStatusAccumulator();
        SetupAnalyzers(sink);
        ImageLoader.UseSource(analysisContext => RunProfileSearch(sink, context, analysisContext));
    }

    private void RunProfileSearch(ProfileSearcherConfiguration sink, ICancellableTask context, Lazy<IBitmapFactory> analysisContext)
    {
        IPictureCollection pictureEvaluator;
        if (sink.IsSkinDetectionSelected)
        {
            pictureEvaluator = new SkinPictureScorer();
            // If the scorer fails to initialize, it is disposed and dropped, and the search goes
            // on without skin scoring instead of stopping.
            if (!((IPictureEvaluator<IPicture, Lazy<IBitmapFactory>, IBitmapSession>)pictureEvaluator).Initialize(null, analysisContext, null, Logger, status))
            {
                pictureEvaluator.Dispose();
                pictureEvaluator = null;
            }
        }
        else
        {
            pictureEvaluator = null;
        }

        // A using block accepts a null variable, so the same path serves both the scoring and
        // non-scoring cases; the scorer is disposed only after every source folder has been
        // searched.
        using (pictureEvaluator)
        {
            // Source folders are searched one after another; parallelism happens only inside
            // SearchFolder.
            foreach (string folder in sink.SourcesPaths)
            {
                SearchFolder(folder, analysisContext, pictureEvaluator, sink.IsAdministrator, (ICancellable)context);
            }
        }
    }

    private void SetupAnalyzers(ProfileSearcherConfiguration sink)
    {
        Logger.Trace("Initializing analyzers");
        CancelProcessing();
        // Replaces both searcher lists, so searchers from an earlier run do not carry over.
        imgStrategy.FindArtifacts(out itemSearchers, out hashSetSearchers);
        itemSearchers.Add(new ProfileSource(sink.IsAdministrator, sink.IsAdministrator));
        if (sink.IsHashMatchesSelected)
        {
            // Keeps only the hash-set descriptors whose Id is among the selected ids; the provider
            // hashes with every algorithm type.
            List<IHashSetDescriptor> descriptors = HashSetDescriptor.GetAllDescriptors()
                .Where(descriptor => sink.SelectedHashSetIds.Contains(descriptor.Id))
                .ToList();
            itemSearchers.Add(new HashingFileProvider(descriptors, HashAlgorithmType.All));
        }
    }

    /// <summary>
    /// Marks the failure in the shared status before logging, so callers reading the status see it
    /// even if logging throws.
    /// </summary>
    private void SetStageFail(string message, params object[] args)
    {
        status.FailureOccurred();
        Logger.LogError(message, args);
    }

    private void SetStageFail(string message, Exception exception, params object[] args)
    {
        status.FailureOccurred();
        Logger.LogError(message, exception, args);
    }

    private void SearchFolder(string folderPath, Lazy<IBitmapFactory> analysisContext, IPictureCollection pictureEvaluator, bool includeHidden, ICancellable analyzerContext)
    {
        // With no searchers of either kind, the folder is skipped after a log message.
        int searcherCount = itemSearchers.Count + hashSetSearchers.Count;
        if (searcherCount == 0)
        {
            Logger.LogMessage("No data types to search are configured");
            return;
        }

        Logger.LogMessage("Searching items at '{0}'", folderPath);
        // Leaves one processor free for other work, but never drops below one worker.
        int threadCount = Math.Max(1, Environment.ProcessorCount - 1);
        // Threads are split between the two lists in proportion to their sizes. Example: 8
        // processors give 7 threads; 10 item and 4 hash-set searchers give 14/7 = 2 per thread; 10
        // % 7 = 3 is less than 4 % 7 = 4, so the else branch gives item threads 10/2 = 5 and
        // hash-set threads 7-5 = 2.
        int searchersPerThread = Math.Max(1, searcherCount / threadCount);

        int itemThreads;
        int hashSetThreads;
        if (itemSearchers.Count % threadCount >= hashSetSearchers.Count % threadCount)
        {
            hashSetThreads = hashSetSearchers.Count / searchersPerThread;
            itemThreads = threadCount - hashSetThreads;
        }
        else
        {
            itemThreads = itemSearchers.Count / searchersPerThread;
            hashSetThreads = threadCount - itemThreads;
        }

        // A list that has searchers always gets at least one thread.
        if (itemSearchers.Count > 0)
        {
            itemThreads = Math.Max(1, itemThreads);
        }

        if (hashSetSearchers.Count > 0)
        {
            hashSetThreads = Math.Max(1, hashSetThreads);
        }

        // Rounds up, so the groups cover every searcher: 10 item searchers over 5 threads give
        // groups of 2, while 10 over 3 give groups of 4.
        int itemGroupSize = 0;
        if (itemThreads != 0)
        {
            itemGroupSize = itemSearchers.Count / itemThreads;
            if (itemSearchers.Count % itemThreads > 0)
            {
                itemGroupSize++;
            }
        }

        int hashSetGroupSize = 0;
        if (hashSetThreads != 0)
        {
            hashSetGroupSize = hashSetSearchers.Count / hashSetThreads;
            if (hashSetSearchers.Count % hashSetThreads > 0)
            {
                hashSetGroupSize++;
            }
        }

        // Keeps the estimating message at zero while directories are counted; the folder count
        // passed in does not change the percentage.
        void ReportFolderEstimate(int folderCount)
        {
            ReportProgress("EstimatingNumberOfFoldersEllipsis", 0, 100);
        }

        using (DirectoryInfo rootDirectory = DirectoryInfoModel.Create(folderPath, 0ul, 0ul))
        {
            int total = 0;
            int processed = 0;

            // Runs in parallel, once per searcher group, each with its own scanner, volume and
            // result lists, so groups share only the status, the counters and the root directory.
            void ScanItems(ScanItemSet<IReadOnlyCollection<IProfileSearchStrategy>, bool> search)
            {
                List<string> folders = new List<string>();
                List<IProfile> profiles = new List<IProfile>();
                IVolume scanContext = new DiskSource(new CaseRecord(), null, DeviceType.SingleFolder, folderPath, null);
                // A group flagged as file-based holds item searchers and runs them per file;
                // hash-set groups are run as folder searchers.
                IReadOnlyCollection<IProfileSearchStrategy> fileSearchers = search.IsFileBased ? search.Items : Array.Empty<IProfileSearchStrategy>();
                IReadOnlyCollection<IProfileSearchStrategy> folderSearchers = search.IsFileBased ? Array.Empty<IProfileSearchStrategy>() : search.Items;
                PageScanner scanner = new PageScanner(true, fileSearchers, folderSearchers, true, folders, profiles, scanContext, null, Logger, false, analyzerContext, status,
                    (items, context, partition, foundFolders, foundProfiles) => ProcessProfiles(items, pictureEvaluator, analysisContext),
                    folder =>
                    {
                        Logger.Trace("Searching items at {0}", folder);
                        // Adding one to total keeps the denominator above zero even when the
                        // folder count is zero.
                        ReportProgress(string.Format("1|GoingThroughFolder0|{0}", folder), processed, total + 1);
                    },
                    includeHidden);
                scanner.ScanDirectory(rootDirectory, ref processed);
            }

            Logger.Trace("Estimating number of folders at '{0}'", folderPath);
            ReportProgress("EstimatingNumberOfFoldersEllipsis", 0, 100);
            new DirectoryWalker(true, Logger, false, analyzerContext, includeHidden).CountDirectories(rootDirectory, ReportFolderEstimate, ref total);
            // Each searcher group walks the whole tree again, so the folder count is scaled by the
            // thread count to serve as the total for the shared processed counter.
            total = total * threadCount;
            ReportProgress("EstimatingNumberOfFoldersEllipsis", 100, 100);

            Logger.Trace("Searching items at '{0}'", folderPath);
            ReportProgress(string.Format("1|GoingThroughFolder0|{0}", folderPath), 0, 100);
            // Item groups are marked file-based (true) and hash-set groups are not (false),
            // matching the split inside ScanItems.
            IEnumerable<ScanItemSet<IReadOnlyCollection<IProfileSearchStrategy>, bool>> source = SequenceExtensions.ChunkedLists(itemSearchers, itemGroupSize)
                .Select(group => new ScanItemSet<IReadOnlyCollection<IProfileSearchStrategy>, bool>(group, true));
            IEnumerable<ScanItemSet<IReadOnlyCollection<IProfileSearchStrategy>, bool>> source2 = SequenceExtensions.ChunkedLists(hashSetSearchers, hashSetGroupSize)
                .Select(group => new ScanItemSet<IReadOnlyCollection<IProfileSearchStrategy>, bool>(group, false));
            // Runs all groups with at most threadCount at a time and honours cancellation through
            // analyzerContext.
            ParallelExtensions.ParallelForEachCancellable(source.Concat(source2), analyzerContext, threadCount, ScanItems);
            ReportProgress(string.Format("1|GoingThroughFolder0|{0}", folderPath), 100, 100);
        }
    }

    /// <summary>
    /// Reports one scanner batch, first tagging image profiles with a skin match when a scorer is
    /// active.
    /// </summary>
    private void ProcessProfiles(IReadOnlyList<ProfileEntry> profiles, IPictureCollection pictureEvaluator, Lazy<IBitmapFactory> analysisContext)
    {
        int count = profiles.Count;
        // An empty batch is not reported at all.
        if (count <= 0)
        {
            return;
        }

        if (pictureEvaluator != null)
        {
            List<ProfileEntry> evaluated = new List<ProfileEntry>(count);
            for (int i = 0; i < count; i++)
            {
                ProfileEntry item = profiles[i];
                IImageProfile imageProfile = item.Profile as IImageProfile;
                // Entries that are not image profiles pass through unchanged, keeping the batch
                // order.
                if (imageProfile == null)
                {
                    evaluated.Add(item);
                    continue;
                }

                bool matched = false;
                Picture picture = new Picture();
                ((DbFile)picture).FilePath = imageProfile.Path;
                ((DbFile)picture).ArtifactFileMode = ArtifactFileMode.File;
                using (IBitmapSession loader = analysisContext.Value.CreateFromPicture(picture))
                {
                    // If the bitmap cannot be loaded or is invalid, matched stays false and the
                    // image is still reported, just unflagged.
                    if (loader != null && loader.IsValid())
                    {
                        ((IPictureEvaluator<IPicture, Lazy<IBitmapFactory>, IBitmapSession>)pictureEvaluator).EvaluatePicture(picture, loader, out matched, out _);
                    }
                }
                // Every image profile is wrapped with its match result, whether it matched or not.
                evaluated.Add(new ProfileWrapper3(item, matched));
            }
            profiles = evaluated;
        }

        ReportProfiles(profiles);
    }
}
