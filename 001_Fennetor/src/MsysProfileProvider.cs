/*
 * Profile discovery runs through a hand-written iterator class. LoadProfiles returns an
 * MsysFileEnumerator in state -2, carrying the provider, volume and file in public fields.
 * GetEnumerator then either claims that same object or builds a fresh one, and it copies those
 * inputs into private fields for use during iteration. The enumerator cannot be reset, and
 * disposing it does nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;
using Fennetor.IO;

#pragma warning disable CS0067, CS0168, CS0169, CS0219, CS0414, CS0809, CS1587, CS1591, CS1592, CS1660, CS1717, CS1998, CS3003, CS8600, CS8601, CS8602, CS8604, CS8618, CS8625, CS8632, CS8714, CS9223

internal sealed partial class MsysProfileProvider : MessengerSearcherAltBase
{
    private const string MsysPrefix = "msys_";

    private const string DbExtension = ".db";

    private const string LocalCacheFolder = "LocalCache";

    public override AnalyzerVersion Version => new AnalyzerVersion
    {
        Major = 460,
        Minor = 14,
        Build = 123,
        Version = 0
    };

    public override MessengerType GetMessengerType() => MessengerType.Trillian;

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        // No files are read here, because the volume and file are only stored until enumeration
        // begins.
        return new MsysFileEnumerator(-2)
        {
            Owner = this,
            Context = context,
            SourceFile = file
        };
    }

    private sealed partial class MsysFileEnumerator : IEnumerable<ImProfile>, IEnumerable, IEnumerator<ImProfile>, IDisposable, IEnumerator
    {
        /// <summary>
        /// -2 means created but not yet handed out, and GetEnumerator sets 0 when an enumeration is
        /// claimed.
        /// </summary>
        private int state;

        private ImProfile current;

        private int initialThreadId;

        private FileInfo sourceFile;

        public FileInfo SourceFile;

        public MsysProfileProvider Owner;

        private IVolume context;

        public IVolume Context;

        public MsysFileEnumerator(int initialState)
        {
            state = initialState;
            initialThreadId = Environment.CurrentManagedThreadId;
        }

        void IDisposable.Dispose()
        {
        }

        ImProfile IEnumerator<ImProfile>.Current => current;

        void IEnumerator.Reset()
        {
            // To iterate again, callers must call GetEnumerator instead.
            throw new NotSupportedException();
        }

        object IEnumerator.Current => current;

        IEnumerator<ImProfile> IEnumerable<ImProfile>.GetEnumerator()
        {
            MsysFileEnumerator enumerator;
            // Only the first call on the creating thread reuses this object, so later or
            // cross-thread enumerations get their own state.
            if (state == -2 && initialThreadId == Environment.CurrentManagedThreadId)
            {
                state = 0;
                enumerator = this;
            }
            else
            {
                enumerator = new MsysFileEnumerator(0)
                {
                    Owner = Owner
                };
            }
            // Both branches copy the inputs here, so a new instance sees the same volume and file
            // as this one.
            enumerator.context = Context;
            enumerator.sourceFile = SourceFile;
            return enumerator;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<ImProfile>)this).GetEnumerator();
        }
    }
}
