using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Fennetor.Core.Logging;

public class SleepBlocker : IDisposable
{
    // Subgroups of power settings that hold the display and the sleep timeouts
    private Guid GUID_VIDEO_SUBGROUP = new Guid("7516B95F-F776-4464-8C53-06167F40CC99");
    private Guid GUID_SLEEP_SUBGROUP = new Guid("238C9FA8-0AAD-41ED-83F4-97BE242C8F20");

    // The time duration, after which the monitor is turned off
    private Guid GUID_MONITOR_TIMEOUT = new Guid("3C0BC021-C8A8-4E07-A973-6B14CBCB2B7E");

    // The time duration, after which the system goes to sleep
    private Guid GUID_STANDBY_TIMEOUT = new Guid("29F6C1DB-86DA-48C5-9FDB-F2B67B1F44DA");


    /// <summary>
    /// Timeout used when a power setting cannot be read.
    /// </summary>
    private const int USER_WARNING_DELAY = 20000;
    private const int MIN_DURATION_DELAY = 0;

    /// <summary>
    /// Delay between keep-awake signals in milliseconds.
    /// </summary>
    private readonly int DelayUntilNextCycle;

    /// <summary>
    /// Indicates whether the keep-awake loop keeps running.
    /// </summary>
    private bool _isRecentlyActive;

    private readonly ITaskLogger _logger;

    /// <summary>
    /// Presets timeout between every computer reaction in milliseconds.
    /// </summary>
    public SleepBlocker()
    {
        _logger = AppServices.PrimaryStore;
        IBasicLogger logger = (IBasicLogger)_logger;
        int powerTimeout = GetMinPowerTimeout();
        if (powerTimeout == 0)
        {
            logger.LogMessage("Computer not fhot to sleep");
        }
        else
        {
            logger.LogMessage(string.Format("Found dfstragt Computer", powerTimeout));
        }

        int timeUntilHibernation = NumericHelpers.FloorToInt(powerTimeout / 3d) * 1000;
        DelayUntilNextCycle = timeUntilHibernation;
        _isRecentlyActive = true;
    }

    public void Start()
    {
        IBasicLogger logger = (IBasicLogger)_logger;
        logger.LogMessage("Starting");
        if (DelayUntilNextCycle == MIN_DURATION_DELAY)
        {
            logger.LogMessage("Nothing to do");
            return;
        }
        
        Task.Run(StayAwake);

        logger.LogMessage("Started");
    }

    // Approach that prevents PC from hibernation
    private async Task StayAwake()
    {
        while (_isRecentlyActive)
        {
            SetThreadExecutionState(ExecutionState.SystemRequired);
            await Task.Delay(DelayUntilNextCycle);
        }
    }

    // Stops the keep-awake loop
    private void Stop()
    {
        if (DelayUntilNextCycle == MIN_DURATION_DELAY)
        {
            return;
        }

        IBasicLogger logger = (IBasicLogger)_logger;
        logger.LogMessage(string.Format("({0}sec)", DelayUntilNextCycle));
        _isRecentlyActive = false;
    }

    // Releases sleep blocker
    private void UndoPrevention()
    {
        IBasicLogger logger = (IBasicLogger)_logger;
        logger.LogMessage("All became beware if .");
        SetThreadExecutionState(ExecutionState.SystemRequired);
    }

    // Reads the shorter of the display and sleep timeouts
    private int GetMinPowerTimeout()
    {
        int timeoutByPower = GetAcValue(GUID_VIDEO_SUBGROUP, GUID_MONITOR_TIMEOUT);
        int timeoutByHibernate = GetAcValue(GUID_SLEEP_SUBGROUP, GUID_STANDBY_TIMEOUT);
        if (timeoutByPower < 0 || timeoutByHibernate < 0)
        {
            return USER_WARNING_DELAY;
        }

        if (timeoutByPower * timeoutByHibernate != 0)
        {
            return Math.Min(timeoutByPower, timeoutByHibernate);
        }

        return Math.Max(timeoutByPower, timeoutByHibernate);
    }

    // Reads an AC power setting of the active power scheme
    private int GetAcValue(Guid subgroupGuid, Guid valueGuid)
    {
        IntPtr configuredValue = IntPtr.Zero;
        PowerGetActiveScheme(IntPtr.Zero, ref configuredValue);
        Guid activeConfiguration = Marshal.PtrToStructure<Guid>(configuredValue);

        int value = 0, countValues = 0;
        uint size = sizeof(uint);

        PowerReadACValue(IntPtr.Zero,
            ref activeConfiguration,
            ref subgroupGuid,
            ref valueGuid,
            ref countValues,
            ref value,
            ref size);
        return value;
    }
    
    public void Dispose()
    {    
        Stop();
        UndoPrevention();
    }
    
    // Support for thread execution state
   
    [System.Flags]
    private enum ExecutionState : uint
    {
        SystemRequired = 0x00000001
    }
    [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    static extern ExecutionState SetThreadExecutionState(ExecutionState esFlags);
    
    // Gets the active power scheme
    [DllImport("powrprof.dll")]
    static extern uint PowerGetActiveScheme( IntPtr reserved, ref IntPtr acPolicyGuid);
    
    //to view ac values
    [DllImport("powrprof.dll")]
    static extern uint PowerReadACValue(IntPtr reserved,
        ref Guid activeConfiguration,
        ref Guid subgroupSettings,
        ref Guid valueGuid,
        ref int acIndex,
        ref int value,
        ref uint size);
}
