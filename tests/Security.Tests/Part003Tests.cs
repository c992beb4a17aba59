using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Akka.Actor;
using EvidenceCenter.ApplicationClient;
using EvidenceCenter.ApplicationClient.Akka.Options;
using Fennetor.Core.IPC;
using Fennetor.Core.IPC.Transport;
using Fennetor.Core.Logging;
using Xunit;

namespace Security.Tests.Part003
{
    /// <summary>
    /// The Akka channel between the client and its worker, both ends on 127.0.0.1 in this process.
    /// The worker end is built as the worker program builds it: its own remote actor system with an
    /// IpcChannelActor whose listener hands the messages to a ProcessHost; as AkkaChannel's client
    /// mode, it names its actor after the client listener and finds the client's listening end
    /// under the server listener name.
    /// </summary>
    public class AkkaChannelTests : IDisposable
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(15);

        private readonly string _folder = Path.Combine(Path.GetTempPath(), "p003-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { Directory.Delete(_folder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// The worker's listener: every message goes to the ProcessHost and is kept for the test.
        /// </summary>
        private sealed class WorkerListener : Listener
        {
            public readonly BlockingCollection<Message> Received = new BlockingCollection<Message>();
            public readonly ManualResetEvent Connected = new ManualResetEvent(false);
            public EvidenceCenter.ApplicationClient.ProcessHost Host;

            public override void OnMessageReceived(Message message)
            {
                Host.HandleMessage(message);
                Received.Add(message);
            }

            public override void OnChannelConnected()
            {
                Connected.Set();
            }

            public override void OnChannelError(string errorMsg = "")
            {
            }

            public override void OnBadMessageReceived(Message message)
            {
            }
        }

        [Fact]
        public void ClientAndWorkerExchangeMessagesOverLoopback()
        {
            int port = FreePort();
            var clientLogger = new BasicLogger(Path.Combine(_folder, "client.txt"), true);
            var workerLogger = new BasicLogger(Path.Combine(_folder, "worker.txt"), true);
            var client = new MessageListener(clientLogger);
            string progressText = null;
            int progressValue = 0;
            var progressSeen = new ManualResetEvent(false);
            client.OnTextReceived += (text, code) => { progressText = text; progressValue = code; progressSeen.Set(); };

            using (Channel channel = AkkaChannel.CreateListener("P003", port, client, clientLogger))
            {
                var workerOptions = new RemoteClientOption { System = "akkaWorkerP003", Protocol = "tcp", Host = RemoteConfigBuilder.LoopbackAddress, Port = 0 };
                var workerSystem = ActorSystem.Create(workerOptions.ToActorSystemName(), RemoteConfigBuilder.CreateConfig(workerOptions, workerLogger));
                try
                {
                    var worker = new WorkerListener { Host = new EvidenceCenter.ApplicationClient.ProcessHost("worker", null, workerLogger) };
                    var workerActor = workerSystem.ActorOf(Props.Create(() => new IpcChannelActor(null, worker, workerLogger)), AkkaChannel.ClientListenerName);
                    var clientActor = TaskHelper.GetResult(workerSystem
                        .ActorSelection($"akka.tcp://akkaClientP003@127.0.0.1:{port}/user/{AkkaChannel.ServerListenerName}")
                        .ResolveOne(Wait));

                    // The worker's handshake makes the client end connected and sets its peer.
                    clientActor.Tell(Message.CreateHandShake(), workerActor);
                    Assert.True(client.ConnectedSignal.WaitOne(Wait));

                    // The client's handshake back reaches the worker end.
                    Assert.True(channel.SendHandshake(clientLogger));
                    Assert.True(worker.Connected.WaitOne(Wait));

                    // A payload above the part size travels split and arrives whole.
                    string big = new string('z', 60000) + "|tail";
                    var bigMessage = new Message(MessageType.ProtoObject);
                    bigMessage.WriteString(big);
                    Assert.True(bigMessage.DataLength > AkkaChannel.MaxPartSize);
                    Assert.True(channel.Send(bigMessage));
                    Assert.True(worker.Received.TryTake(out Message merged, Wait));
                    Assert.Equal(MessageType.ProtoObject, merged.Type);
                    Assert.True(new DraftIterator(merged, workerLogger).ReadString(out string text));
                    Assert.Equal(big, text);

                    // The client's exit request reaches the worker's ProcessHost.
                    var exit = new Message(MessageType.Exit);
                    exit.WriteInt(int.MaxValue);
                    Assert.True(channel.Send(exit));
                    Assert.True(worker.Host.shutdownEvent.WaitOne(Wait));

                    // Worker to client: progress text, then the answer to InitProcess.
                    var progress = new Message(MessageType.ProtoBuf);
                    progress.WriteString("Step 2 of 3");
                    progress.WriteInt(66);
                    clientActor.Tell(progress, workerActor);
                    Assert.True(progressSeen.WaitOne(Wait));
                    Assert.Equal("Step 2 of 3", progressText);
                    Assert.Equal(66, progressValue);

                    clientActor.Tell(Message.CreateInitProcessResponse(), workerActor);
                    Assert.True(client.ShutdownSignal.WaitOne(Wait));
                    Assert.True(channel.Recieve());
                }
                finally
                {
                    workerSystem.Terminate().Wait(Wait);
                }
            }
        }

        // A client end reaches the server end's listener at the server's address under the
        // server listener name, as AkkaChannel's client mode asks for it.
        [Fact]
        public void ClientFindsTheServerListenerByItsName()
        {
            int port = FreePort();
            var logger = new BasicLogger(Path.Combine(_folder, "names.txt"), false);
            using (Channel channel = AkkaChannel.CreateListener("P003N", port, new MessageListener(logger), logger))
            {
                var options = new RemoteClientOption { System = "akkaClientP003N", Protocol = "tcp", Host = RemoteConfigBuilder.LoopbackAddress, Port = 0 };
                var clientSystem = ActorSystem.Create(options.ToActorSystemName(), RemoteConfigBuilder.CreateConfig(options, logger));
                try
                {
                    var server = new Address("akka.tcp", "akkaClientP003N", RemoteConfigBuilder.LoopbackAddress, port);
                    Assert.NotNull(TaskHelper.GetResult(clientSystem.ActorSelection($"{server}/user/{AkkaChannel.ServerListenerName}").ResolveOne(Wait)));
                }
                finally
                {
                    clientSystem.Terminate().Wait(Wait);
                }
            }
        }

        // The client's connection request keeps the server's address and actor name through
        // the serializer Akka picks for it.
        [Fact]
        public void ConnectionRequestKeepsItsAddressAndNameThroughTheSerializer()
        {
            var logger = new BasicLogger(Path.Combine(_folder, "json.txt"), false);
            var options = new RemoteClientOption { System = "akkaClientP003S", Protocol = "tcp", Host = RemoteConfigBuilder.LoopbackAddress, Port = 0 };
            var system = ActorSystem.Create(options.ToActorSystemName(), RemoteConfigBuilder.CreateConfig(options, logger));
            try
            {
                var server = new Address("akka.tcp", "akkaClientP003S", RemoteConfigBuilder.LoopbackAddress, FreePort());
                var request = new EvidenceCenter.ApplicationClient.Akka.InitActorConnection(server, AkkaChannel.ServerListenerName);
                var serializer = system.Serialization.FindSerializerFor(request);

                var copy = (EvidenceCenter.ApplicationClient.Akka.InitActorConnection)serializer.FromBinary(serializer.ToBinary(request), request.GetType());

                Assert.Equal(server, copy.ServerAddress);
                Assert.Equal(AkkaChannel.ServerListenerName, copy.ActorName);
            }
            finally
            {
                system.Terminate().Wait(Wait);
            }
        }

        // An end on the SSL transport checks its peer's certificate: validation is not suppressed.
        [Fact]
        public void SslTransportValidatesThePeerCertificate()
        {
            var options = new RemoteClientOption { System = "akkaSslP003", Protocol = RemoteClientOption.SslProtocolMarker, Host = RemoteConfigBuilder.LoopbackAddress, SslFilePath = "peer.pfx", Password = "pw" };
            var config = RemoteConfigBuilder.CreateConfig(options, new BasicLogger(Path.Combine(_folder, "ssl.txt"), false));

            Assert.True(config.GetBoolean("akka.remote.dot-netty.tcp.enable-ssl"));
            Assert.False(config.GetBoolean("akka.remote.dot-netty.tcp.ssl.suppress-validation"));
        }

        [Fact]
        public void BrokenChannelRefusesToSend()
        {
            int port = FreePort();
            var logger = new BasicLogger(Path.Combine(_folder, "broken.txt"), false);
            using (Channel channel = AkkaChannel.CreateListener("P003B", port, new MessageListener(logger), logger))
            {
                Assert.True(channel.Recieve());
                channel.MarkAsBroken();
                Assert.False(channel.Recieve());
                Assert.False(channel.Send(new Message(MessageType.Ping)));
            }
        }
    }

    /// <summary>
    /// The client that starts a worker process: one made for a short application name has no
    /// worker until it starts one.
    /// </summary>
    public class ChildProcessClientTests
    {
        [Fact]
        public void ClientForAShortApplicationNameHasNoWorkerYet()
        {
            using (var client = new ChildProcessClient("worker"))
            {
                Assert.False(client.IsConnected);
                Assert.False(client.CheckProcessState(out bool exited));
                Assert.True(exited);
            }
        }
    }

    /// <summary>
    /// The actor logger the Akka logging goes through: errors and messages always reach the file,
    /// trace only while it is switched on.
    /// </summary>
    public class ActorLoggerTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "p003-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        [Fact]
        public void TraceFollowsTheSwitchWhileErrorsAlwaysPass()
        {
            string file = Path.Combine(_folder, "actor.txt");
            var logger = new FileLogAdapter(file, true);

            logger.Trace("before {0}", 1);
            logger.SetTraceEnabled(true);
            logger.Trace("after {0}", 2);
            logger.LogError("failed {0}", new IOException("pipe"), "read");
            logger.LogMessage("note");
            logger.Flush();

            string text;
            using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
                text = reader.ReadToEnd();
            Assert.DoesNotContain("before 1", text);
            Assert.Contains("[TRACE] after 2", text);
            Assert.Contains("[ERROR] failed read", text);
            Assert.Contains("System.IO.IOException: pipe", text);
            Assert.Contains("[INFO] note", text);
            Assert.Equal(file, logger.LogFile);
        }
    }

    /// <summary>
    /// Messages each end can't act on: a malformed progress message on the client, a termination
    /// request while the worker runs nothing.
    /// </summary>
    public class DispatchErrorTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "p003-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        [Fact]
        public void MalformedOrUnexpectedMessagesAreRefused()
        {
            var logger = new BasicLogger(Path.Combine(_folder, "dispatch.txt"), false);
            var client = new MessageListener(logger);
            int raised = 0;
            int code = 0;
            client.OnTextReceived += (text, value) => raised++;
            client.OnCodeReceived += value => code = value;

            // Text without its int: nothing is raised, the failure is logged.
            var truncated = new Message(MessageType.TextWithCode);
            truncated.WriteString("half");
            byte[] frame = truncated.Data;
            client.OnMessageReceived(new Message(frame, 0, Message.FindNext(frame, 0, (uint)frame.Length)));
            Assert.Equal(0, raised);

            var profileLoaded = new Message(MessageType.Code);
            profileLoaded.WriteInt(17);
            client.OnMessageReceived(profileLoaded);
            Assert.Equal(17, code);
            logger.Flush();
            using (var stream = new FileStream(logger.LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
                Assert.Contains("[ERROR]", reader.ReadToEnd());

            using (var host = new EvidenceCenter.ApplicationClient.ProcessHost("worker", null, logger))
            {
                // Cancelling nothing is ignored; terminating nothing is an error.
                host.HandleMessage(new Message(MessageType.RequestCancel));
                Assert.Throws<ProcessException>(() => host.HandleMessage(new Message(MessageType.TerminationRequested)));
            }
        }
    }
}
