/*
 * Carries IPC messages between this process and a peer over Akka.NET remoting on 127.0.0.1. The
 * constructor builds an actor system and one IpcChannelActor. In server mode the system listens on
 * the given port. In client mode it binds an automatically chosen port and tells that actor to
 * connect to the server's listener actor. Send passes each message to the actor, splitting
 * payloads above 80000 bytes into a header, content parts and a footer. Dispose terminates the
 * actor system, after which the channel counts as broken.
 */
using Akka.Actor;
using Fennetor.Core.IPC;
using Fennetor.Core.IPC.Transport;
using Fennetor.Core.Logging;
using System;
using System.Collections.Generic;
using System.Threading;
using EvidenceCenter.ApplicationClient.Akka;
using EvidenceCenter.ApplicationClient.Akka.Options;

/// <summary>
/// Класс, представляющий соединение приложения с host-приложением
/// Обеспечивает сериализацию и десериализацию сообщений и работу по сети
/// </summary>
internal sealed class AkkaChannel : Channel
{
    /// <summary>
    /// Part size in bytes for multipart sending; NeedSplit and SplitMessage use the same number
    /// written as a literal.
    /// </summary>
    public const uint MaxPartSize = 80000u;

    public const string ClientListenerName = "ACClientListenerName";

    public const string ServerListenerName = "ACServerListenerName";

    private bool _broken;

    private ActorSystem _actorSystem;

    private readonly IBasicLogger _logger;

    private IActorRef _listenerActor;

    [NonSerialized]
    private string _label;

    private IActorRef ListenerActor
    {
        get { return this._listenerActor; }
        set { this._listenerActor = value; }
    }

    /// <summary>
    /// True once MarkAsBroken has set the flag or Dispose has cleared the actor system; Send and
    /// Recieve both check it.
    /// </summary>
    private bool IsBroken => this._broken || this._actorSystem == null;

    private static Channel Create(string name, int port, Mode mode, Fennetor.Core.IPC.Listener listener, IBasicLogger basicLogger)
    {
        return new AkkaChannel(name, port, mode, listener, basicLogger);
    }

    public static Channel CreateListener(string name, int port, Fennetor.Core.IPC.Listener listener, IBasicLogger basicLogger)
    {
        return Create(name, port, Mode.Server, listener, basicLogger);
    }

    public static Channel CreateClient(string name, int port, Fennetor.Core.IPC.Listener listener, IBasicLogger basicLogger)
    {
        return Create(name, port, Mode.Client, listener, basicLogger);
    }

    private AkkaChannel(string name, int port, Mode mode,
        Fennetor.Core.IPC.Listener listener, IBasicLogger basicLogger)
    {
        _logger = basicLogger;
        // The client's remote address uses this same system name, so both sides must be created
        // with the same name for the client to reach the server.
        var systemName = $"akkaClient{name}";
        _logger.Trace("name = {0}; port = {1}", systemName, port);
        var ignoreCase = false;
        if (mode == Mode.Server)
        {
            _logger.Trace(nameof(AkkaChannel));
            var actorOptions = new RemoteClientOption()
            {
                System = systemName,
                Protocol = "tcp",
                Host = "127.0.0.1",
                Port = port
            };

            // The server's system listens on the caller's port, which the client then targets.
            this._actorSystem = ActorSystem.Create(actorOptions.ToActorSystemName(), RemoteConfigBuilder.CreateConfig(actorOptions, basicLogger, ignoreCase));

            _logger.Trace(nameof(AkkaChannel));
            // хардкодим адрес
            var listenerActor = this._actorSystem.ActorOf(
                Props.Create(() => new IpcChannelActor(this, listener, basicLogger)), 
                "ACServerListenerName");

            this.ListenerActor = listenerActor;
            _logger.Trace(nameof(AkkaChannel));
        }
        else
        {
            _logger.Trace(nameof(AkkaChannel));
            // connect
            var name2 = $"akkaClient{name}";
            var actorOptions = new RemoteClientOption()
            {
                System = name2,
                Protocol = "tcp",
                Host = "127.0.0.1",
                Port = 0
            };

            this._actorSystem = ActorSystem.Create(actorOptions.ToActorSystemName(), RemoteConfigBuilder.CreateConfig(actorOptions, basicLogger, ignoreCase));

            _logger.Trace(nameof(AkkaChannel));
            // Points at the server's actor system; together with the actor name sent below it
            // identifies the server's listener actor.
            var address = new Address("akka.tcp", systemName, "127.0.0.1", port);	// remote address
            
            _logger.Trace(nameof(AkkaChannel));
            var listenerActor = 
                this._actorSystem.ActorOf(Props.Create(() => new IpcChannelActor(this, listener, basicLogger)), "ACClientListenerName");

            this.ListenerActor = listenerActor;
            _logger.Trace(nameof(AkkaChannel));
            // пытаемся соединиться с сервером
            this.ListenerActor.Tell(new InitActorConnection(address, "ACServerListenerName"));
            _logger.Trace(nameof(AkkaChannel));
        }
    }

    public override void SetLogger(IBasicLogger logger)
    {
    }

    public override bool ConnectSync()
    {
        return true;
    }

    public IReadOnlyList<MessageMultiPartBase> SplitMessage(Message message)
    {
        var list = new List<MessageMultiPartBase>();
        // A message that is not a Draft makes this cast throw.
        byte[] mutablePayload = ((Draft)message).MutablePayload;
        // For a 200000-byte payload, 200000 / 80000 = 2.5 rounds up to 3 parts. The list then
        // holds the header, 3 contents and the footer, 5 entries in all.
        var num = (int)Math.Ceiling((double)mutablePayload.Length / 80000.0);
        var messageMultiPartHeader = message.GetMultiPartHeader();
        messageMultiPartHeader.NumberOfParts = num;
        list.Add(messageMultiPartHeader);
        for (var i = 0; i < num; i++)
        {
            // Offsets are i * 80000, and the length is the smaller of 80000 and what remains. For
            // 200000 bytes this gives lengths 80000, 80000 and 40000.
            var item = new MessageMultiPartContent(message.Type, mutablePayload, i * 80000, (uint)Math.Min(80000L, mutablePayload.Length - i * 80000L));
            list.Add(item);
        }
        var item2 = new MessageMultiPartFooter();
        list.Add(item2);
        this._logger.Trace(nameof(AkkaChannel), num, mutablePayload.Length);
        return list;
    }

    private static bool NeedSplit(Message message)
    {
        // A message of exactly 80000 bytes is sent whole; only larger ones are split.
        return message.DataLength > 80000L;
    }

    public override bool Send(Message message)
    {
        if (this.IsBroken)
        {
            return false;
        }

        if (NeedSplit(message))
        {
            var parts = this.SplitMessage(message);
            if (parts.Count == 0)
            {
                this._logger.LogError(nameof(AkkaChannel));
                return false;
            }

            // Parts are told in list order, header first and footer last, so the actor receives
            // them in that order.
            foreach (var part in parts)
            {
                this.ListenerActor.Tell(new ResendToPeerMessage() { MultiPartMsg = part });
            }
            return true;
        }

        this.ListenerActor.Tell(new ResendToPeerMessage() { Msg = message });
        return true;
    }

    public override void Dispose()
    {
        // The exchange lets only the first Dispose call terminate the system; later calls see
        // null. The null also makes IsBroken true.
        var actorSystem = Interlocked.Exchange<ActorSystem>(ref this._actorSystem, null);

        if (actorSystem != null)
        {
            // Blocks until termination finishes before the system is disposed.
            TaskHelper.Wait(actorSystem.Terminate());
            actorSystem.Dispose();
        }
    }

    public override bool Recieve()
    {
        // Reads nothing itself; it only reports whether the channel is still usable.
        return !this.IsBroken;
    }

    protected override bool IsInternalMessage(Message message)
    {
        // Only HandshakeAck is treated as internal.
        return message.Type == MessageType.HandshakeAck;
    }

    public override void MarkAsBroken()
    {
        this._broken = true;
    }
}
