using System;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Calls back every period on a thread-pool thread until disposed. Started at once, or by
/// StartAsync; with catchExceptions a failing callback is traced under the timer's name and the
/// timer keeps running.
/// </summary>
public sealed class SafeTimer : IDisposable
{
    private readonly string _name;
    private readonly TimerCallback _callback;
    private readonly int _period;
    private readonly bool _catchExceptions;
    private readonly Timer _timer;

    public SafeTimer(string name, TimerCallback callback, object state, int period, bool startImmediately, bool catchExceptions)
    {
        _name = name;
        _callback = callback;
        _period = period;
        _catchExceptions = catchExceptions;
        _timer = new Timer(OnTick, state, Timeout.Infinite, Timeout.Infinite);
        if (startImmediately)
        {
            _timer.Change(period, period);
        }
    }

    public Task StartAsync()
    {
        _timer.Change(_period, _period);
        return Task.CompletedTask;
    }

    private void OnTick(object state)
    {
        if (!_catchExceptions)
        {
            _callback(state);
            return;
        }
        try
        {
            _callback(state);
        }
        catch (Exception ex)
        {
            System.Diagnostics.Trace.WriteLine($"{_name}: {ex}");
        }
    }

    public void Dispose()
    {
        _timer.Dispose();
    }
}
