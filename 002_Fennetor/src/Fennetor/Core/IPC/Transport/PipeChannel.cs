/*
 * Carries Message objects over a named pipe as either the server or the client end, using
 * asynchronous reads and writes whose completions all go through OnIoCompleted. Outgoing messages
 * wait in a queue that is drained one write at a time. Incoming bytes are split into messages, and
 * any partial tail is kept for the next read. Each side first queues a hello message carrying
 * helloValue, and until a matching hello arrives every other incoming message is refused. The
 * expected order is constructor, ConnectSync, then Send and Recieve; reading begins only once
 * Recieve is called and then continues by itself after each completed read.
 */
using System;
using System.Collections.Concurrent;
using System.IO.Pipes;
using System.Threading;
using Fennetor.Core.Logging;
using Fennetor.Core.IPC;
using Fennetor.Core.IPC.Transport;
using System.Security;

namespace Fennetor.Core.IPC.Transport
{
	internal class PipeChannel : Channel 
    {
        private enum PendingOpType { None = 0, Write = 1, Read = 2 }
        
        /// <summary>
        /// Decides in the constructor which pipe stream is created and, in ConnectSync, how the
        /// connection is waited for.
        /// </summary>
        private Mode mode;

        private Listener listener;

        /// <summary>
        /// Stays null if mode is neither Server nor Client and is nulled by Dispose; the I/O
        /// methods test for null to treat the channel as closed.
        /// </summary>
        private PipeStream stream;

        /// <summary>
        /// Flags holding 0 or 1, switched with Interlocked so that at most one write and one read
        /// are in flight at a time.
        /// </summary>
        private int outputIsPending = 0;
        private int inputIsPending = 0;

        /// <summary>
        /// The message at the head stays queued while it is being written and is removed only when
        /// its write completes.
        /// </summary>
        private ConcurrentQueue<Message> outputQueue = new ConcurrentQueue<Message>();

        /// <summary>
        /// Target of every BeginRead (131072 bytes, 128 KiB); reused for each read, which is why
        /// leftover bytes are copied out into inputOverflowBuf before the next read starts.
        /// </summary>
        private byte[] input_buf_ = new byte[131072];

        /// <summary>
        /// True until the peer's first hello carrying helloValue is handled; while true, only hello
        /// messages are dispatched.
        /// </summary>
        private bool validate_client_ = true;

        /// <summary>
        /// Holds bytes of an incomplete message from earlier reads; inputOverflowBufSize counts how
        /// many of its leading bytes are valid.
        /// </summary>
        private byte[] inputOverflowBuf = null;
        private int inputOverflowBufSize = 0;
        private IBasicLogger logger;
        /// <summary>
        /// Builds the pipe end for mode, then queues a hello carrying helloValue so it is the first
        /// message written once ConnectSync connects; if writing the value fails, the channel
        /// disposes itself and ConnectSync then returns false.
        /// </summary>
        public PipeChannel(string name, Mode mode, Listener listener, IBasicLogger logger)
        {
            this.mode = mode;
            this.listener = listener;
            this.logger = logger;

            switch (mode)
            {
                case Mode.Server:
                    {
                        // One instance in byte mode, so message boundaries come from
                        // Message.FindNext rather than from the pipe.
                        stream = new NamedPipeServerStream(name, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous | PipeOptions.WriteThrough);
                        break;
                    }
                
                case Mode.Client:
                    {
                        // Client end on the local machine (".").
                        stream = new NamedPipeClientStream(".", name, PipeDirection.InOut, PipeOptions.Asynchronous | PipeOptions.WriteThrough);
                        break;
                    }
            }

            outputIsPending = 0;
            inputIsPending = 0;
            validate_client_ = true;
            
            var helloMessage = new Message(MessageType.HelloMsg);
            if (!helloMessage.WriteInt(helloValue))
            {
                Dispose();
                return;
            }

            outputQueue.Enqueue(helloMessage);
        }

        #region virtual
        /// <summary>
        /// Blocks until connected or timed out: the server waits up to 50 seconds for a client, and
        /// the client tries for up to 10 seconds. Success is judged only by stream.IsConnected, so
        /// a logged connect error ends as a listener error and false.
        /// </summary>
        public override bool ConnectSync()
        {
            if (stream == null)
                return false;

            var clientConnected = new ManualResetEvent(false);
            if (mode == Mode.Server)
            {
                var serverStream = (NamedPipeServerStream)stream;
                serverStream.BeginWaitForConnection(state =>
                    {
                        ClientConnected(state, serverStream, clientConnected);
                    }, null);
                clientConnected.WaitOne(50000);
            }
            else if (mode == Mode.Client)
            {
                try
                {
                    ((NamedPipeClientStream)stream).Connect(10000);
                }
                catch (Exception e)
                {
                    logger.LogError("Error during pipe connection", e);
                }
            }

            if (!stream.IsConnected)
            {
                listener.OnChannelError("No connection established");
                return false;
            }

            // Starts draining the queue, which begins with the hello message.
            ProcessOutgoingMessages(PendingOpType.None, 0);

            return true;
        }

        public override void Dispose()
        {
            // The using block disposes the stream captured before the field is nulled, so later
            // calls see null and the pipe is still closed.
            using (stream)
            {
                stream = null;
                listener = null;
            }
        }

        #endregion virtual

        /// <summary>
        /// Completion callback of BeginWaitForConnection; the event is set in finally so
        /// ConnectSync stops waiting as soon as the attempt ends, whether it succeeded or not.
        /// </summary>
        private void ClientConnected(object state, NamedPipeServerStream serverCommunicator, ManualResetEvent clientConnected)
        {
            try
            {
                if (serverCommunicator == null)
                    return;
                var result = (IAsyncResult)state;
                serverCommunicator.EndWaitForConnection(result);
                logger.Trace("Pipe client connected");
            }
            catch (Exception e)
            {
                logger.LogError("Error during pipe connection", e);
            }
            finally
            {
                clientConnected.Set();
            }
        }

        /// <summary>
        /// Drains outputQueue one message per write. Called with None to start sending, and with
        /// Write from OnIoCompleted when a write has ended; then the finished message is dequeued
        /// and the next one started, so writes chain until the queue is empty. Example: with two
        /// quick Send calls, the second finds outputIsPending at 1, returns true and leaves its
        /// message queued for the chain.
        /// </summary>
        private bool ProcessOutgoingMessages(PendingOpType context, uint bytesWritten)
        {
            Message message = null;

            if (context == PendingOpType.Write)
            {
                logger.Trace("Write operation finished: {0} bytes", bytesWritten);

                try
                {
                    // A zero-byte write leaves the message at the head and reports failure, while
                    // the finally block still clears the pending flag.
                    if (bytesWritten == 0u)
                        return false;

                    Message m;
                    outputQueue.TryDequeue(out m);
                }
                finally
                {
                    Interlocked.Exchange(ref outputIsPending, 0);
                }
            }

            if (stream == null || !stream.IsConnected)
            {
                return false;
            }
            
            // Claims the single write slot; if another write holds it, this message is sent later
            // by that write's completion.
            if (Interlocked.CompareExchange(ref outputIsPending, 1, 0) == 1)
            {
                logger.Trace("Output is pending");
                return true;
            }

            // This class dequeues only after a write, so TryPeek fails only on an empty queue; the
            // retry covers an item enqueued between the two checks.
            if (!outputQueue.TryPeek(out message))
            {
                Interlocked.Exchange(ref outputIsPending, 0);
                if (outputQueue.IsEmpty)
                    return true;
                return ProcessOutgoingMessages(PendingOpType.None, 0);
            }

            logger.Trace("Going to send message: {0} type", message.Type);

            var chunk = message.Data;
            if (chunk == null)
            {
                Interlocked.Exchange(ref outputIsPending, 0);
                return true;
            }

            logger.Trace("Write operation started");
            try
            {
                // The state PendingOpType.Write tells OnIoCompleted which kind of operation
                // finished; the chunk length is passed on as the byte count.
                stream.BeginWrite(chunk, 0, chunk.Length, state =>
                    {
                        OnIoCompleted(state, (uint)chunk.Length);
                    }, PendingOpType.Write);

                return true;
            }
            catch (Exception e)
            {
                logger.Trace("Pipe error: {0}", e);
                return false;
            }
        }

        /// <summary>
        /// Shared completion callback for reads and writes. A read clears inputIsPending,
        /// dispatches the received bytes, then starts the next read. A write ends the operation and
        /// lets ProcessOutgoingMessages send the next queued message. Any failure while the pipe is
        /// still connected is reported to the listener, and the channel is disposed.
        /// </summary>
        private void OnIoCompleted(object result, uint bytesTransfered)
        {
            var asyncResult = result as IAsyncResult;
            if (asyncResult == null)
            {
                listener.OnChannelError("Channel IO error occured");
                Dispose();
                return;
            }

            if (stream == null)
            {
                Dispose();
                return;
            }

            var context = (PendingOpType)asyncResult.AsyncState;
            bool result_ok = true;
            if (context == PendingOpType.Read)
            {
                try
                {
                    logger.Trace("Async read finished");

                    var readBytes = stream.EndRead(asyncResult);
                    // EndRead returning 0 means the other end closed the pipe, so it counts as
                    // failure.
                    if (readBytes <= 0)
                        result_ok = false;
                    else if (stream.IsConnected)
                        result_ok = AsyncReadComplete(readBytes);
                }
                catch
                {
                    result_ok = false;
                }
                finally
                {
                    // Cleared in finally so the ProcessIncomingMessages call below can start a new
                    // read.
                    Interlocked.Exchange(ref inputIsPending, 0);
                }
            }
            else if (context == PendingOpType.Write)
            {
                try
                {
                    logger.Trace("Async write finished");
                    if (stream == null)
                        result_ok = false;
                    else
                    {
                        stream.EndWrite(asyncResult);
                        result_ok = ProcessOutgoingMessages(context, bytesTransfered);
                    }
                }
                catch
                {
                    result_ok = false;
                }

            }
            // The next read starts only after the received bytes were dispatched, so input_buf_ is
            // not overwritten while being parsed.
            if (result_ok && context == PendingOpType.Read)
            {
                logger.Trace("Going to process more incoming messages");
                result_ok = ProcessIncomingMessages();
            }

            if (!result_ok)
            {
                if (stream != null && stream.IsConnected)
                {
                    listener.OnChannelError("Not able to process messages");
                    Dispose();
                }
            }

            return;
        }

        /// <summary>
        /// Starts an asynchronous read and reports whether it could be started. ReadData as written
        /// returns only READ_PENDING or READ_FAILED, so the loop ends on its first pass, and
        /// received data is dispatched from OnIoCompleted instead.
        /// </summary>
        private bool ProcessIncomingMessages()
        {
            int bytesRead;

            while (true)
            {
                bytesRead = 0;
                var state = ReadData(input_buf_, kReadBufferSize, out bytesRead);

                if (state == ReadState.READ_FAILED)
                    return false;
                
                if (state == ReadState.READ_PENDING)
                    return true;

                if (!DispatchInputData(input_buf_, bytesRead))
                    return false;
            }
        }

        private bool AsyncReadComplete(int bytesRead)
        {
            return DispatchInputData(input_buf_, bytesRead);
        }

        /// <summary>
        /// Checks the hello payload: while validating, its first int must equal helloValue. The
        /// first good hello ends validation and calls OnChannelConnected; later hellos are accepted
        /// with any int and call it again. A missing int or a wrong value reports an error and
        /// disposes the channel.
        /// </summary>
        private void HandleInternalMessage(Message msg)
        {
            DraftIterator iter = new DraftIterator(msg, logger);
            int type;
            bool err = !iter.ReadInt(out type);
            if (!err)
            {
                if (validate_client_)
                    err = type != helloValue;
            }

            if (err)
            {
                listener.OnChannelError("Incorrect format of internal message");
                Dispose();
                return;
            }

            validate_client_ = false;
            listener.OnChannelConnected();
        }

        /// <summary>
        /// Splits received bytes into messages. Bytes left from the previous call are joined in
        /// front of the new data; for example, 100 leftover bytes plus a 131072-byte read give
        /// 131172 bytes to scan. Each complete message found by Message.FindNext is dispatched, and
        /// a tail holding no complete message is kept in inputOverflowBuf. Returns false when the
        /// joined data exceeds 15728640 bytes (15 MiB) or a non-hello message arrives before the
        /// handshake.
        /// </summary>
        private bool DispatchInputData(byte[] input_data, int input_data_len)
        {
            byte[] buf = null;
            int pos = 0;
            int buf_len = 0;
            if (inputOverflowBuf != null && inputOverflowBufSize != 0)
            {
                int chunk_size = inputOverflowBufSize + input_data_len;
                if (chunk_size > 15728640)
                {
                    // This is serious error. We've got a bad message (or a fatal bug).
                    inputOverflowBuf = null;
                    inputOverflowBufSize = 0;
                    logger.LogMessage("Message is too big for pipe, skipped. Length: {0}", chunk_size);
                    return false;
                }

                // Grows the buffer with its existing bytes kept, so the new data can be appended
                // after them.
                if (chunk_size > inputOverflowBuf.Length)
                    Array.Resize(ref inputOverflowBuf, chunk_size);

                Array.Copy(input_data, 0, inputOverflowBuf, inputOverflowBufSize, input_data_len);

                buf = inputOverflowBuf;
                buf_len = chunk_size;
            }
            else
            {
                buf = input_data;
                buf_len = input_data_len;
            }

            while (pos < buf_len)
            {
                var messageEndPos = Message.FindNext(buf, (uint)pos, (uint)buf_len);
                // Zero or less means no complete message remains from pos.
                if (messageEndPos <= 0)
                    break;
                var message_len = (int)(messageEndPos - pos);
                var msg = new Message(buf, pos, message_len);
                // Before the handshake, any message other than hello aborts dispatch, and the
                // caller then reports a channel error.
                if (!WillDispatchInputMessage(msg))
                    return false;

                logger.Trace("Dispatching message: {0}", msg.Type);

                if (IsInternalMessage(msg))
                    HandleInternalMessage(msg);
                else
                    listener.OnMessageReceived(msg);

                // A message flagged with errors is still delivered first, then reported
                // separately.
                if (msg.WereError)
                {
                    listener.OnBadMessageReceived(msg);
                }

                pos = (int)messageEndPos;
            }

            if (pos < buf_len)
            {
                //Skip the rest on invalid messages
                pos = (int)Message.SkipEmptyHeaders(buf, pos, buf_len);
            }

            // When buf is inputOverflowBuf itself, Array.Copy moves the overlapping tail to index
            // 0 correctly; when buf is input_buf_, this copy keeps the tail safe from the next
            // read.
            inputOverflowBufSize = (int)(buf_len - pos);
            if (inputOverflowBufSize > 0)
            {
                if (inputOverflowBuf == null || inputOverflowBuf.Length < inputOverflowBufSize)
                    inputOverflowBuf = new byte[inputOverflowBufSize];

                Array.Copy(buf, pos, inputOverflowBuf, 0, inputOverflowBufSize);
            }

            return true;
        }

        /// <summary>
        /// If a write is already in flight, this returns true and the message goes out in order
        /// after the earlier ones.
        /// </summary>
        public override bool Send(Message message)
        {
            outputQueue.Enqueue(message);
            return ProcessOutgoingMessages(PendingOpType.None, 0);
        }

        /// <summary>
        /// Starts the read loop; after the first completed read, further reads start on their own
        /// from OnIoCompleted.
        /// </summary>
        public override bool Recieve()
        {
            return ProcessIncomingMessages();
        }

        public override void SetLogger(IBasicLogger logger)
        {
            this.logger = logger;
        }

        /// <summary>
        /// A broken pipe is closed, so Send and Recieve fail from then on.
        /// </summary>
        public override void MarkAsBroken()
        {
            Dispose();
        }

        /// <summary>
        /// Never completes a read synchronously. It either begins a read into buffer and returns
        /// READ_PENDING with bytesRead 0, returns READ_PENDING because a read is already running,
        /// or returns READ_FAILED with bytesRead -1.
        /// </summary>
        private ReadState ReadData(byte[] buffer, int bytesCountToRead, out int bytesRead)
        {
            if (stream == null || !stream.IsConnected)
            {
                bytesRead = -1;
                return ReadState.READ_FAILED;
            }
            bytesRead = 0;
            try
            {
                if (Interlocked.CompareExchange(ref inputIsPending, 1, 0) == 1)
                {
                    logger.Trace("Read is pending, operation postponed");
                    return ReadState.READ_PENDING;
                }

                logger.Trace("Starting async read");

                stream.BeginRead(buffer, 0, bytesCountToRead, state =>
                    { 
                        OnIoCompleted(state, 0); 
                    }, PendingOpType.Read);

                return ReadState.READ_PENDING;
            }
            catch
            {
                logger.Trace("Read failed");
                bytesRead = -1;
                return ReadState.READ_FAILED;
            }
        }

        #region overrides
        /// <summary>
        /// Only hello messages are internal and handled by the channel instead of the listener.
        /// </summary>
        protected override bool IsInternalMessage(Message message)
        {
            return message.Type == MessageType.HelloMsg;
        }

        bool IsHelloMessage(Message msg)
        {
            return msg.Type == MessageType.HelloMsg;
        }

        /// <summary>
        /// Until validation ends, only hello messages may be dispatched.
        /// </summary>
        private bool WillDispatchInputMessage(Message msg)
        {
            return !validate_client_ || IsHelloMessage(msg);
        }
        #endregion overrides
    }
}
