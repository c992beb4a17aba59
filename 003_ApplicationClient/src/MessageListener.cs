/*
 * Receives messages from an IPC channel through the Listener overrides and dispatches each one by
 * its MessageType. Stop and a channel connection set ManualResetEvents that other threads can wait
 * on. Shutdown and Reset invoke parameterless callbacks. Payload-carrying types are read with a
 * DraftIterator and passed to the matching delegate field, and read failures are logged instead.
 */
using System;
using System.Threading;
using Fennetor.Core;
using Fennetor.Core.IPC;
using Fennetor.Core.Logging;

public class MessageListener : Listener
{
    private IBasicLogger logger;

    public readonly ManualResetEvent ConnectedSignal = new ManualResetEvent(false);
    public readonly ManualResetEvent ShutdownSignal = new ManualResetEvent(false);

    public delegate void ShutdownHandler();
    public ShutdownHandler OnShutdown;

    public delegate void ResetHandler();
    public ResetHandler OnReset;

    public delegate void ObjectHandler(object value);
    public ObjectHandler OnObjectReceived;

    public delegate void TextCodeHandler(string text, int code);
    public TextCodeHandler OnTextReceived;

    public delegate void CodeHandler(int code);
    public CodeHandler OnCodeReceived;

    public MessageListener(IBasicLogger logger)
    {
        SetLogger(logger);
    }

    public void SetLogger(IBasicLogger newLogger)
    {
        // Interlocked.Exchange swaps the logger atomically against concurrent calls; the previous
        // logger, null on the constructor's call, is flushed.
        IBasicLogger are = Interlocked.Exchange<IBasicLogger>(ref logger, newLogger);
        are?.Flush();
    }

    public override void OnMessageReceived(Message message)
    {
        // The iterator is built before dispatch, so the cast to Draft runs for every message type,
        // including those without a payload.
        DraftIterator cy = new DraftIterator((Draft) message, logger);
        int ds;
        int dt;
        object by;
        string @do;
        if (message.Type == MessageType.Stop)
        {
            // Stop only signals the event and invokes no callback, unlike Shutdown below.
            ShutdownSignal.Set();
        }
        else if (message.Type == MessageType.Ping)
        {
            logger.Trace(l.b("mjdmcfdmg", 2));
        }
        else if (message.Type == MessageType.Shutdown)
        {
            RaiseShutdown();
        }
        else if (message.Type == MessageType.Reset)
        {
            RaiseReset();
        }
        else if (message.Type == MessageType.ProtoObject)
        {
            if (cy.ReadProtoObject(out by))
            {
                RaiseObjectReceived(by);
            }
            else
            {
                logger.LogError(l.b("lngbccbgbcinm", 2), message);
            }
        }
        else if (message.Type == MessageType.TextWithCode)
        {
            // The string is read before the int, so this order must match the payload layout; &&
            // skips the int read if the string read fails.
            if (cy.ReadString(out @do) && cy.ReadInt(out ds))
            {
                RaiseTextReceived(@do, ds);
            }
            else
            {
                logger.LogError(l.b("mhjkbapkblgfcdjaeglideibdgjdbgigaejijemdegh", 2), message);
            }
        }
        else if (message.Type == MessageType.Code)
        {
            if (cy.ReadInt(out dt))
            {
                RaiseCodeReceived(dt);
            }
            else
            {
                logger.LogError(l.b("lngbccbgbcinm", 2), message);
            }
        }
    }

    private void RaiseShutdown()
    {
        // With no subscriber the null-conditional call does nothing, so the message is silently
        // dropped.
        this.OnShutdown?.Invoke();
    }

    private void RaiseReset()
    {
        this.OnReset?.Invoke();
    }

    private void RaiseObjectReceived(object value)
    {
        this.OnObjectReceived?.Invoke(value);
    }

    private void RaiseTextReceived(string text, int code)
    {
        this.OnTextReceived?.Invoke(text, code);
    }

    private void RaiseCodeReceived(int code)
    {
        this.OnCodeReceived?.Invoke(code);
    }

    /// <summary>
    /// Only the delegates are cleared; ConnectedSignal and ShutdownSignal keep their state.
    /// </summary>
    public void ClearHandlers()
    {
        this.OnCodeReceived = null;
        this.OnTextReceived = null;
        this.OnObjectReceived = null;
        OnShutdown = null;
        OnReset = null;
    }

    public override void OnChannelConnected()
    {
        logger.Trace(l.b("alercngjfdnehhe", 4));
        // A ManualResetEvent stays set until reset, so threads that wait after the connection
        // still return at once.
        ConnectedSignal.Set();
    }

    public override void OnChannelError(string errorMsg = "")
    {
        logger.LogError(l.b("cgbgpgbibhbigifjnghmbgb", 13), errorMsg);
    }

    public override void OnBadMessageReceived(Message message)
    {
        // Only a fixed text is logged; the message itself is not passed.
        logger.LogError(l.b("occbicdgbgbhbciniccbcbcgbgcdciccbhhgcgibcicgbdibigh", 0));
    }

    public void SubscribeShutdown(ShutdownHandler handler)
    {
        // Nulling first replaces any earlier subscribers, leaving only the given handler.
        this.OnShutdown = null;
        OnShutdown += handler;
    }
}
