using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Fennetor.Core.Logging;
using Fennetor.IO.Hash;
using EvidenceCenter.Ui.WPF;
using Triage.Base.Ui.Results;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// The triage search's result as the pages read it (013's ProfileSearchResult over the search
    /// engine's entries), the options the pages hand the searcher, and the cancellation the
    /// progress pages rest on.
    /// </summary>
    public class Part016Tests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "part016-" + Guid.NewGuid().ToString("N"));

        public Part016Tests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// A hash set as the search reports a match against it; only its label is read.
        /// </summary>
        private sealed class HashSetStub : IHashSetDescriptor
        {
            public int Id => 1;
            public bool IsSelected { get; set; }
            public HashSetDescriptorType Type => default(HashSetDescriptorType);
            public string Path => string.Empty;
            public string Label { get; set; }
            public string WelrafenHashSetDbPath { get; set; }
            public string WelrafenHashSetDbFullPath => string.Empty;
            public int PrefixLength => 0;
            public int FilesInFolder => 0;
            public int FoldersCount => 0;
        }

        [Fact]
        public void SearchResult_EngineEntries_ReachThePagesAsSearchResults()
        {
            var started = new DateTime(2024, 5, 17, 9, 5, 0);
            var completed = started.AddMinutes(3);
            var hashInfo = new FileHashInfo { FullName = @"C:\data\known.exe" };
            var hashSet = new HashSetStub { Label = "known tools" };
            // As the folder search reports them: a found profile, pictures the skin scorer looked
            // at (one matched, one not) and a file matched against a hash set.
            var entries = new List<ProfileEntry>
            {
                new ProfileWrapper(null),
                new ProfileWrapper3(new ProfileWrapper(null), true),
                new ProfileWrapper3(new ProfileWrapper(null), false),
                new FileHashEntry(null, hashInfo, hashSet),
            };

            var result = new ProfileSearchResult(entries, started, completed, false);
            var found = result.GetProfileSearchResults().ToList();

            Assert.Equal(4, found.Count);
            Assert.Equal(new[] { false, true, false, false }, found.OfType<IImageSearchResult>().Select(r => r.IsSkinDetected()));
            var hashMatch = Assert.Single(found.OfType<IFileHashPackIoAndInfoSearchResult>());
            Assert.Equal("known tools", hashMatch.GetFileHashPackIo().GetFileHashPackName());
            Assert.Same(hashInfo, hashMatch.GetFileHash());
            // The export's tree reads the entries themselves; the report gets the search's times.
            Assert.Equal(entries, result.GetSnapshot());
            Assert.False(result.IsCanceled());
            Assert.Equal(started, result.ParsedRam);
            Assert.Equal(completed, result.ErrorsDuringParsing);
        }

        [Fact]
        public void TriageOptions_HandTheSearcherTheSourcesAndChecks_NullsUnchanged()
        {
            var options = new TriageOptionsResult
            {
                SourcesPaths = new[] { @"C:\Users", @"D:\" },
                IsSkinDetectionSelected = true,
                IsHashMatchesSelected = true,
                SelectedHashSetIds = new List<long> { 3, 7 },
            };

            ProfileSearcherConfiguration configuration = options.GetConfigurationForProfileSearcher(true);

            Assert.True(configuration.IsAdministrator);
            Assert.Same(options.SourcesPaths, configuration.SourcesPaths);
            Assert.True(configuration.IsSkinDetectionSelected);
            Assert.True(configuration.IsHashMatchesSelected);
            Assert.Same(options.SelectedHashSetIds, configuration.SelectedHashSetIds);

            ProfileSearcherConfiguration empty = new TriageOptionsResult().GetConfigurationForProfileSearcher();
            Assert.False(empty.IsAdministrator);
            Assert.Null(empty.SourcesPaths);
            Assert.Null(empty.SelectedHashSetIds);
        }

        [Fact]
        public void Cancellation_StopsOnlyRunningWork_AndLogsFailures()
        {
            var source = new CallbackCancellationTokenSource();
            string logFile = Path.Combine(_folder, "cancel.log");
            var logger = new BasicLogger(logFile, false);

            // Nothing runs: nothing to stop.
            Assert.False(source.Cancel());

            bool stoppedWhileRunning = false;
            CancellationToken seen = default;
            source.Try(cancelable =>
            {
                seen = cancelable.Token;
                stoppedWhileRunning = source.Cancel();
            }, logger);
            Assert.True(stoppedWhileRunning);
            Assert.True(seen.IsCancellationRequested);
            // The run is over: a later Cancel has nothing to stop.
            Assert.False(source.Cancel());

            // A run the user stopped ends in the cancel check; that failure is logged, not thrown.
            source.Try(cancelable =>
            {
                source.Cancel();
                cancelable.ProcessCancel();
            }, logger);
            logger.Flush();
            Assert.Contains("Operation failed", File.ReadAllText(logFile));
        }

        [Fact]
        public void ExportOptions_FreeSpaceCheck_ComparesTheTargetDriveWithTheSelectionSize()
        {
            // The export options page warns when the checked items do not fit on the target's drive.
            Assert.True(CheckDiskSpaceHelper.DoExportArtifactsFitInSelectedDirectory(1024, _folder));
            Assert.False(CheckDiskSpaceHelper.DoExportArtifactsFitInSelectedDirectory(ulong.MaxValue, _folder));
            // A path naming no drive yet, as while it is typed, has no drive to be short of space.
            Assert.True(CheckDiskSpaceHelper.DoExportArtifactsFitInSelectedDirectory(ulong.MaxValue, "exports"));
            Assert.True(CheckDiskSpaceHelper.DoExportArtifactsFitInSelectedDirectory(ulong.MaxValue, string.Empty));
        }
    }
}
