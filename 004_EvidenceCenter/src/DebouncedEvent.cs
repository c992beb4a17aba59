/*
 * Coalesces bursts of notifications into one delayed handler call that carries the latest sender
 * and args. Notify stores them with a timestamp and asks RequestRaise to queue a background run,
 * which it skips while a run is already pending. That run waits until delay milliseconds pass with
 * no newer notification, then invokes the handlers. Afterwards it clears the pending flag and
 * queues another run if a notification arrived in the meantime.
 */
using System;
using System.Threading;

public class DebouncedEvent<T0>
{
    private readonly object sync = new object();
    private const int PollInterval = 50;
    private readonly int delay;
    private T0 lastArgs;
    private object lastSender;
    private DateTime lastNotified;
    private bool raising;
    private EventHandler<T0> handler;

    public void AddHandler(EventHandler<T0> eventHandler)
    {
        EventHandler<T0> current = this.handler;
        EventHandler<T0> original;
        do
        {
            original = current;
            EventHandler<T0> combined = (EventHandler<T0>)Delegate.Combine(original, eventHandler);
            // CompareExchange returns the value it found; if another thread changed the list since
            // it was read, the loop retries against that newer list.
            current = Interlocked.CompareExchange(ref this.handler, combined, original);
        } while (current != original);
    }

    public void RemoveHandler(EventHandler<T0> eventHandler)
    {
        EventHandler<T0> current = this.handler;
        EventHandler<T0> original;
        do
        {
            original = current;
            EventHandler<T0> remaining = (EventHandler<T0>)Delegate.Remove(original, eventHandler);
            current = Interlocked.CompareExchange(ref this.handler, remaining, original);
        } while (current != original);
    }

    public DebouncedEvent(int delay)
    {
        this.delay = delay;
    }

    public void Notify(object sender, T0 args)
    {
        lock (this.sync)
        {
            this.lastNotified = DateTime.Now;
            this.lastSender = sender;
            this.lastArgs = args;
        }
        this.RequestRaise();
    }

    public void RequestRaise()
    {
        lock (this.sync)
        {
            // Only one run is pending at a time; later notifications just replace the values that
            // run will deliver.
            if (this.raising)
            {
                return;
            }
            this.raising = true;
        }
        AppServices.Catalog.QueueUserTaskItemInThreadPool(this.Raise, ProfileHolder.DecodeString("", 14));
    }

    private void Raise()
    {
        SafeInvoker.RunFiltered(this.WaitAndRaise, null, null);
    }

    private void WaitAndRaise()
    {
        DateTime raised = DateTime.MinValue;
        try
        {
            TimeSpan elapsed = DateTime.Now - this.lastNotified;
            // Each pass rereads lastNotified, so every new Notify restarts the wait; with delay
            // 200 and the last call 120 ms ago, it checks at 170, then at 220, and raises.
            while (elapsed.TotalMilliseconds < this.delay)
            {
                Thread.Sleep(PollInterval);
                elapsed = DateTime.Now - this.lastNotified;
            }
            // Records which notification is delivered, so the finally block can tell whether a
            // newer one arrived.
            raised = this.lastNotified;
            EventHandler<T0> handler = this.handler;
            if (handler != null)
            {
                handler(this.lastSender, this.lastArgs);
            }
        }
        finally
        {
            // A notification made while the handler ran found raising still set: raise it now.
            lock (this.sync)
            {
                this.raising = false;
                if (this.lastNotified != raised)
                {
                    this.RequestRaise();
                }
            }
        }
    }
}
