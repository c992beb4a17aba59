/*
 * Locates QIP messenger profiles: the locator reports its messenger type and, for each directory
 * it is asked about, returns a ProfileEnumerator holding the owner, volume and directory. That
 * enumerator keeps an integer state: -2 marks a fresh enumerable, and GetEnumerator moves it to 0
 * or hands out a new copy. Dispose releases an opened directory only in states -3 and 1. Static
 * helpers accept a folder as an account only when its name is a UIN, an unsigned number of at
 * least MinUin.
 */
using EvidenceCenter.Base.Analyzers.Messenger;
using System;
using System.Collections;
using System.Collections.Generic;
using Fennetor.IO;

internal sealed partial class QipInstallLocator : MessengerSearcherBase
{
    private const string RegQipUninstallKeyPath2005 = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\QIP2005";
    private const string RegQipUninstallKeyPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\QIP";
    private const string RegUninstallValueName = "UninstallString";
    private const string UsersFolderName = "Users";
    /// <summary>
    /// Smallest folder name accepted as a UIN: "10000" passes, while "9999" is rejected.
    /// </summary>
    private const int MinUin = 10000;
    internal const string HistoryFolderName = "History";
    internal const string ClExtension = ".cl";
    internal const string TxtExtension = ".txt";
    [NonSerialized]
    private string installPath;

    public override MessengerType GetMessengerType()
    {
        return MessengerType.Qip;
    }

    protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, Fennetor.IO.DirectoryInfo directory, IList<string> names, int level, IList<IProfile> profiles, ITaskLogger options)
    {
        // Starting in state -2 makes the object act as an unstarted enumerable, and the public
        // fields set here are copied into private ones once GetEnumerator is called.
        return new ProfileEnumerator(-2)
        {
            Owner = this,
            Context = context,
            Directory = directory
        };
    }

    private static bool MatchesPrimaryName(string name)
    {
        return NameMatcher.EndsWith(name, ProfileHelper.Format("", 17));
    }

    private static bool MatchesSecondaryName(string name)
    {
        return NameMatcher.EndsWith(name, ProfileHelper.Format("", 1));
    }

    private static bool TryGetAccountName(Fennetor.IO.DirectoryInfo directory, out string accountName)
    {
        // The out parameter must be assigned on every path, so a rejected folder yields an empty
        // name.
        accountName = string.Empty;
        if (!IsUinFolder(directory))
        {
            return false;
        }
        accountName = directory.Name;
        return true;
    }

    private static bool IsUinFolder(Fennetor.IO.DirectoryInfo directory)
    {
        uint uin;
        // Non-numeric, negative or out-of-range names such as "abc" or "-5" fail to parse and are
        // rejected here.
        if (!uint.TryParse(directory.Name, out uin))
        {
            return false;
        }
        return uin >= MinUin;
    }

    private sealed partial class ProfileEnumerator : IEnumerable<ImProfile>, IEnumerable, IEnumerator<ImProfile>, IDisposable, IEnumerator
    {
        private int state;
        private ImProfile current;
        private int initialThreadId;
        private Fennetor.IO.DirectoryInfo directory;
        public Fennetor.IO.DirectoryInfo Directory;
        public QipInstallLocator Owner;
        private IVolume context;
        public IVolume Context;
        private Fennetor.IO.DirectoryInfo openedDirectory;
        [NonSerialized]
        internal string pendingName;

        public ProfileEnumerator(int initialState)
        {
            state = initialState;
            initialThreadId = Environment.CurrentManagedThreadId;
        }

        void IDisposable.Dispose()
        {
            // Only states -3 and 1 are released; in any other state this does nothing.
            if (state == -3 || state == 1)
            {
                ReleaseDirectory();
            }
        }

        private void ReleaseDirectory()
        {
            // Setting -1 first means a second Dispose call finds neither state and releases
            // nothing.
            state = -1;
            if (openedDirectory != null)
            {
                ((IDisposable)openedDirectory).Dispose();
            }
        }

        ImProfile IEnumerator<ImProfile>.Current
        {
            get { return current; }
        }

        void IEnumerator.Reset()
        {
            // Restarting requires calling GetEnumerator again on the enumerable.
            throw new NotSupportedException();
        }

        object IEnumerator.Current
        {
            get { return current; }
        }

        IEnumerator<ImProfile> IEnumerable<ImProfile>.GetEnumerator()
        {
            ProfileEnumerator enumerator;
            // The object reuses itself only while still untouched and on the thread that created
            // it; otherwise a separate copy in state 0 is returned, so two loops over one
            // enumerable keep separate state.
            if (state == -2 && initialThreadId == Environment.CurrentManagedThreadId)
            {
                state = 0;
                enumerator = this;
            }
            else
            {
                enumerator = new ProfileEnumerator(0);
                enumerator.Owner = Owner;
            }
            enumerator.context = Context;
            enumerator.directory = Directory;
            return enumerator;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<ImProfile>)this).GetEnumerator();
        }
    }
}
