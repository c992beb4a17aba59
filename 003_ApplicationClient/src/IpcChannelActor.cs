/*
 * Carries IPC traffic between a Listener and a single peer actor. An InitActorConnection resolves
 * the peer by path, watches it and sends it a handshake. An incoming HandshakeAck is checked and,
 * if it passes, adopts its sender as peer and reports the connection. Multipart messages arrive as
 * a header, content parts and a footer, and are merged and re-sent to this actor as one Message.
 * ResendToPeerMessage forwards outgoing messages to the peer, and Terminated drops the peer and
 * disposes the channel.
 */
using Akka.Actor;
using Fennetor.Core.IPC;
using Fennetor.Core.IPC.Transport;
using Fennetor.Core.Logging;
using EvidenceCenter.ApplicationClient.Akka;
using System;
using System.Threading;

internal sealed class IpcChannelActor : ReceiveActor
{
    /// <summary>
    /// The integer read from the first HandshakeAck payload must equal this value; later acks skip
    /// the comparison.
    /// </summary>
    private const int HandshakeMagic = 0xABCDEF;

    private Channel _channel;
    private readonly Listener _container;
    private readonly IBasicLogger _logger;
    private IActorRef _peer;
    /// <summary>
    /// Multipart message being assembled: set by a header, filled by content parts, cleared by the
    /// footer.
    /// </summary>
    private MessageMultiPartHeader _inMultipartMsg;
    /// <summary>
    /// True until the first handshake succeeds, so only that one is checked against HandshakeMagic.
    /// </summary>
    private bool _firstListenSocketOp = true;

    public IpcChannelActor(Channel channel, Listener container, IBasicLogger logger)
    {
        _container = container;
        _logger = logger;
        _channel = channel;

        Receive<MessageMultiPartHeader>(msg => Process(msg));
        Receive<MessageMultiPartContent>(msg => Process(msg));
        Receive<MessageMultiPartFooter>(msg => Process(msg));
        Receive<Message>(msg => Process(msg));
        Receive<ResendToPeerMessage>(msg => Process(msg));
        Receive<InitActorConnection>(msg => Process(msg));
        Receive<Terminated>(msg => Process(msg));
    }

    private void Process(IActorRef _, MessageMultiPartFooter e)
    {
        // Merges the parts gathered since the header and clears the buffer, so the next header
        // starts a fresh message.
        Message resultMessage = _inMultipartMsg.Merge();
        _inMultipartMsg = null;

        if (e == null)
        {
            _logger.LogError($"{nameof(IpcChannelActor)} {nameof(MessageMultiPartFooter)} is null");
            return;
        }

        // Sending to Self routes the merged message through the Message handler, so the handshake
        // and dispatch rules apply to it as well.
        Self.Tell(resultMessage);
    }

    private void Process(IActorRef _, MessageMultiPartContent e)
    {
        // A content part with no preceding header is logged and dropped.
        if (_inMultipartMsg == null)
        {
            _logger.LogError($"{nameof(IpcChannelActor)} {nameof(_inMultipartMsg)} is null");
            return;
        }

        _inMultipartMsg.Put(e);
    }

    private void Process(IActorRef _, MessageMultiPartHeader e)
    {
        _inMultipartMsg = e;
    }

    private void Execute(Action a, string actionName)
    {
        // Runs the action on the thread pool, outside the actor's message loop.
        ThreadPool.QueueUserWorkItem(o => a());
    }

    private static bool IsNeedConfirm(Message m)
    {
        return m.Type == MessageType.Request || m.Type == MessageType.Response;
    }

    private void Process(IActorRef sender, Message message)
    {
        if (message.Type == MessageType.HandshakeAck)
        {
            ProcessHandshake(sender, message);
            return;
        }

        // Requests and responses reach the listener on the thread pool, so a slow handler does not
        // hold up this actor; other types are delivered synchronously.
        if (IsNeedConfirm(message))
        {
            Execute(() => { _container.OnMessageReceived(message); }, "ReceiveTick");
            return;
        }

        _container.OnMessageReceived(message);
    }

    private void ProcessHandshake(IActorRef sender, Message message)
    {
        // Reading fails if the payload holds no int; the cast expects the message to be a Draft.
        bool failed = !new DraftIterator((Draft)message, _logger).ReadInt(out int data);
        if (!failed && _firstListenSocketOp)
            failed = data != HandshakeMagic;

        if (failed)
        {
            _container.OnChannelError($"{nameof(Message.ActorRef)} : {_peer?.Path}");
            return;
        }

        _firstListenSocketOp = false;

        // A peer already set by Connect is kept; only an actor with no peer adopts the ack's
        // sender.
        if (_peer == null)
        {
            _peer = sender;
            Context.Watch(_peer);
            _logger.Trace($"{nameof(Message.ActorRef)} : {_peer.Path}");
        }

        _container.OnChannelConnected();
    }

    private void Connect(InitActorConnection e)
    {
        // Once connected, repeated init messages are ignored.
        if (_peer != null)
            return;

        var path = e.Path;

        ActorSelection selection = Context.ActorSelection(path);

        try
        {
            // Blocks the actor for up to five seconds while the path resolves; a failure or
            // timeout lands in the catch.
            _peer = TaskHelper.GetResult(selection.ResolveOne(TimeSpan.FromSeconds(5)));
            Context.Watch(_peer);
            _peer.Tell(Message.CreateHandShake());

            _logger.Trace($"{nameof(InitActorConnection)} : {_peer.Path}");
        }
        catch (Exception ex)
        {
            _logger.LogError($"{nameof(IpcChannelActor)}::{nameof(ActorSelection.ResolveOne)} Error :: " + path, ex);
            if (ex is ActorNotFoundException)
            {
                _logger.LogMessage($"{nameof(ActorSelection.ResolveOne)} : Try reconnect");
            }

            // Any failure marks the channel broken and clears the peer, so a later
            // InitActorConnection can try again.
            _channel.MarkAsBroken();
            if (_peer == null) return;
            Context.Unwatch(_peer);
            _peer = null;
        }
    }

    private void OnTerminated(Terminated e)
    {
        if (_peer != null)
        {
            Context.Unwatch(_peer);
            _peer = null;
        }

        // The channel is nulled after disposal, so a second Terminated does not dispose it again.
        _channel?.Dispose();
        _channel = null;

        _logger.LogMessage($"{nameof(Terminated)} : {e.ActorRef}");
    }

    private void ResendToPeer(ResendToPeerMessage e)
    {
        // Without a peer, outgoing messages are dropped; when both parts are present, the plain
        // message is sent before the multipart one.
        if (_peer == null)
            return;

        if (e.Msg != null)
        {
            _peer.Tell(e.Msg);
        }

        if (e.MultiPartMsg != null)
        {
            _peer.Tell(e.MultiPartMsg);
        }
    }

    private void Process(MessageMultiPartHeader msg)
    {
        Process(Sender, msg);
    }

    private void Process(MessageMultiPartContent msg)
    {
        Process(Sender, msg);
    }

    private void Process(MessageMultiPartFooter msg)
    {
        Process(Sender, msg);
    }

    private void Process(Message msg)
    {
        Process(Sender, msg);
    }

    private void Process(ResendToPeerMessage msg)
    {
        ResendToPeer(msg);
    }

    private void Process(InitActorConnection msg)
    {
        Connect(msg);
    }

    private void Process(Terminated msg)
    {
        OnTerminated(msg);
    }
}
