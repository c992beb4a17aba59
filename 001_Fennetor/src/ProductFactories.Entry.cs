using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EvidenceCenter.Base;
using Fennetor.Core;
using Fennetor.Core.License;

public static partial class ProductFactories
{
    internal const int Code13 = 13;

    /// <summary>
    /// Codes from here on are not analyzers of the search.
    /// </summary>
    internal const int Code100000 = 100000;

    /// <summary>
    /// The built-in analyzers by code: one entry for each factory method of ComponentBuilder,
    /// numbered from 1 in the order the methods are declared.
    /// </summary>
    private static readonly IDictionary<int, Entry> entryIndex = BuildEntryIndex();

    /// <summary>
    /// Entries from outside the built-in table; none while it is null.
    /// </summary>
    private static Func<IEnumerable<Entry>> entrySource;

    private static IDictionary<int, Entry> BuildEntryIndex()
    {
        Dictionary<int, Entry> index = new Dictionary<int, Entry>();
        IEnumerable<MethodInfo> factories = typeof(ComponentBuilder)
            .GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
            .Where(method => method.ReturnType == typeof(IProfileSearchStrategy) && method.GetParameters().Length == 0)
            .OrderBy(method => method.MetadataToken);
        int code = 0;
        foreach (MethodInfo method in factories)
        {
            code++;
            Func<IProfileSearchStrategy> factory = (Func<IProfileSearchStrategy>)Delegate.CreateDelegate(typeof(Func<IProfileSearchStrategy>), ComponentBuilder.Instance, method);
            index.Add(code, new Entry(code, factory));
        }
        return index;
    }

    /// <summary>
    /// One analyzer of the registry: its code, what it looks for, the licence module it needs,
    /// and how to make its profile source.
    /// </summary>
    public sealed class Entry
    {
        private readonly Func<IProfileSearchStrategy> factory;

        private readonly Func<IProfileSearchStrategy, IProfileOperation> analyzerFactory;

        private readonly Lazy<IProfileSearchStrategy> sample;

        internal Entry(int code, Func<IProfileSearchStrategy> factory, Func<IProfileSearchStrategy, IProfileOperation> analyzerFactory = null)
        {
            Code = code;
            this.factory = factory;
            this.analyzerFactory = analyzerFactory;
            sample = new Lazy<IProfileSearchStrategy>(factory);
        }

        public int Code { get; }

        /// <summary>
        /// The name of the analyzer's class.
        /// </summary>
        public string Name
        {
            get { return sample.Value.GetType().Name; }
        }

        /// <summary>
        /// The kind of history the analyzer finds.
        /// </summary>
        public HistoryType HistoryType
        {
            get
            {
                IProfileSearchStrategy source = sample.Value;
                if (source is IMessengerProfile)
                {
                    return HistoryType.InstantMessenger;
                }
                if (source is IBrowserProfileSearch)
                {
                    return HistoryType.Browser;
                }
                return HistoryType.General;
            }
        }

        public AnalysisType AnalysisType
        {
            get { return AnalysisType.Analysis; }
        }

        public OperatingSystems OperatingSystems
        {
            get { return OperatingSystems.All; }
        }

        /// <summary>
        /// The licence module that must be present for the analyzer to run: the kind of evidence
        /// it reads (a drone's or a cloud service's data, a phone app's chats, else the computer's own).
        /// </summary>
        public string Module
        {
            get
            {
                IProfileSearchStrategy source = sample.Value;
                if (source is IProfileEnumerable<EvidenceCenter.DataModel.Profiles.DroneProfile>)
                {
                    return Features.ModuleDroneForensics;
                }
                if (source is IProfileEnumerable<EvidenceCenter.DataModel.Cloud.CloudFileProfile>)
                {
                    return Features.ModuleCloudForensics;
                }
                return HistoryType == HistoryType.InstantMessenger ? Features.ModuleMobileForensics : Features.ModuleComputerForensics;
            }
        }

        /// <summary>
        /// Extra data handed to the analyzer's source before the search; none for built-in
        /// entries.
        /// </summary>
        public string Source
        {
            get { return null; }
        }

        /// <summary>
        /// Marked entries are left out of a strict listing.
        /// </summary>
        public bool IsMarked
        {
            get { return false; }
        }

        public DataProfileType ProfileType
        {
            get { return DataProfileType.None; }
        }

        /// <summary>
        /// A new profile source of this analyzer, which knows its code.
        /// </summary>
        public IProfileSearchStrategy CreateSource()
        {
            IProfileSearchStrategy source = factory();
            if (source != null)
            {
                source.Progress = Code;
            }
            return source;
        }

        /// <summary>
        /// The analyzer that reads what <paramref name="source"/> found; null when the entry
        /// names none.
        /// </summary>
        public IProfileOperation CreateAnalyzer(IProfileSearchStrategy source)
        {
            return analyzerFactory?.Invoke(source);
        }
    }
}
