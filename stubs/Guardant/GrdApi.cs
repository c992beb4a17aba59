// Stand-in for the Guardant dongle API (not served here). This is a device interface with no
// device behind it: start-up, handles, access codes and find modes work, but a search never finds
// a dongle, so no licence check can pass through it.
using System;
using System.Collections.Generic;

namespace Guardant
{
    /// <summary>Result codes.</summary>
    public enum GrdE
    {
        OK = 0,
        DongleNotFound,
        AllDonglesFound,
        ConnFull,
        InvalidHandle,
        NotStarted,
    }

    /// <summary>Where dongles are searched for.</summary>
    [Flags]
    public enum GrdFMR
    {
        Local = 1,
    }

    /// <summary>Dongle interfaces searched.</summary>
    [Flags]
    public enum GrdFMI
    {
        USB = 1,
        ParLPT = 2,
    }

    /// <summary>Search criteria in use.</summary>
    [Flags]
    public enum GrdFM
    {
        NProg = 1,
        ID = 2,
    }

    /// <summary>Handle creation mode.</summary>
    public enum GrdCHM
    {
        MultiThread = 1,
    }

    /// <summary>Dongle type searched.</summary>
    public enum GrdDT
    {
        Win = 1,
    }

    /// <summary>Dongle models searched.</summary>
    public enum GrdFMM
    {
        ALL = 0,
    }

    /// <summary>Find the first matching dongle, or the next one after it.</summary>
    public enum GrdF
    {
        First = 0,
        Next = 1,
    }

    /// <summary>A handle made by GrdCreateHandle; a zero Address is no handle.</summary>
    public struct Handle
    {
        internal Handle(IntPtr address)
        {
            Address = address;
        }

        public IntPtr Address { get; }
    }

    /// <summary>What GrdFind tells about a found dongle.</summary>
    public struct FindInfo
    {
        public uint ID;
        public uint NProg;
    }

    public static class GrdApi
    {
        private static readonly object Sync = new object();
        private static readonly HashSet<IntPtr> OpenHandles = new HashSet<IntPtr>();
        private static int _startups;
        private static long _nextHandle;

        public static GrdE GrdStartup(GrdFMR remoteMode)
        {
            lock (Sync)
            {
                _startups++;
                return GrdE.OK;
            }
        }

        public static GrdE GrdCleanup()
        {
            lock (Sync)
            {
                if (_startups == 0)
                    return GrdE.NotStarted;
                _startups--;
                if (_startups == 0)
                    OpenHandles.Clear();
                return GrdE.OK;
            }
        }

        public static Handle GrdCreateHandle(GrdCHM mode)
        {
            lock (Sync)
            {
                if (_startups == 0)
                    return new Handle();
                var address = new IntPtr(++_nextHandle);
                OpenHandles.Add(address);
                return new Handle(address);
            }
        }

        public static GrdE GrdCloseHandle(Handle handle)
        {
            lock (Sync)
            {
                return OpenHandles.Remove(handle.Address) ? GrdE.OK : GrdE.InvalidHandle;
            }
        }

        public static GrdE GrdSetAccessCodes(Handle handle, uint publicCode) => CheckHandle(handle);

        public static GrdE GrdSetFindMode(Handle handle, GrdFMR remoteMode, GrdFM flags, uint program, uint id,
            uint serialNumber, uint version, uint mask, GrdDT dongleType, GrdFMM models, GrdFMI interfaces) => CheckHandle(handle);

        /// <summary>No dongle is ever attached: the first search finds none, a next one has seen them all.</summary>
        public static GrdE GrdFind(Handle handle, GrdF mode, out uint id, out FindInfo findInfo)
        {
            id = 0;
            findInfo = new FindInfo();
            GrdE state = CheckHandle(handle);
            if (state != GrdE.OK)
                return state;
            return mode == GrdF.First ? GrdE.DongleNotFound : GrdE.AllDonglesFound;
        }

        private static GrdE CheckHandle(Handle handle)
        {
            lock (Sync)
            {
                return OpenHandles.Contains(handle.Address) ? GrdE.OK : GrdE.InvalidHandle;
            }
        }
    }
}
