using System;
using Fennetor.Core.IPC.Transport;
using Fennetor.Core.Logging;

namespace Fennetor.Core.IPC.Transport
{
	public abstract class Channel : IDisposable
	{
		/// <summary>
		/// Size of one read from the channel; longer messages are assembled across reads.
		/// </summary>
		protected const int kReadBufferSize = 128*1024; // 128Kb
		/// <summary>
		/// Upper bound for a single message size that derived channels can enforce.
		/// </summary>
		protected const uint kMaximumMessageSize = 15*1024*1024; // 15Mb
		/// <summary>
		/// Constant exchanged by derived channels during connection; both sides must use the same
		/// value.
		/// </summary>
		protected internal const int helloValue = 11259375;

		protected enum ReadState
		{
			READ_SUCCEEDED,
			READ_FAILED,
			READ_PENDING
		}

		public abstract bool ConnectSync();

		public abstract bool Send(Message message);

		/// <summary>
		/// Lets derived channels handle their own control messages instead of passing them to the
		/// listener.
		/// </summary>
		protected abstract bool IsInternalMessage(Message message);

		public abstract void Dispose();

		public abstract bool Recieve();

		public abstract void SetLogger(IBasicLogger logger);

		/// <summary>
		/// After this, Send and Recieve fail: the peer can't be reached any more.
		/// </summary>
		public abstract void MarkAsBroken();

		/// <summary>
		/// Sends the hello message, which the peer answers by reporting the channel connected.
		/// </summary>
		public bool SendHandshake(IBasicLogger logger)
		{
			if (Send(Message.CreateHandShake()))
				return true;
			logger.LogError("Cannot send the handshake");
			return false;
		}

		/// <summary>
		/// Every channel is currently a PipeChannel; server and client differ only by Mode.
		/// </summary>
		private static Channel Create(string name, Mode mode, Listener listener, IBasicLogger logger)
		{
			return new PipeChannel(name, mode, listener, logger);
		}

		/// <summary>
		///   Создает серверный именованный канал
		/// </summary>
		/// <param name="name">имя канала</param>
		/// <param name="listener">делегат принимающий сообщения</param>
		public static Channel CreateNamedServer(string name, Listener listener, IBasicLogger logger)
		{
			return Create(name, Mode.Server, listener, logger);
		}

		/// <summary>
		///   Создает клиентский канал к серверному каналу
		/// </summary>
		/// <param name="name">имя серверного канала</param>
		/// <param name="listener">делегат принимающий сообщения</param>
		public static Channel CreateClient(string name, Listener listener, IBasicLogger logger)
		{
			return Create(name, Mode.Client, listener, logger);
		}
	}
}
