///
/// Класс сообщения, передаваемого по каналу IPC
///
using System;
using System.Text;
using Akka.Actor;
using Fennetor.Core.IPC.Transport;
using Newtonsoft.Json;

namespace Fennetor.Core.IPC
{
	[JsonObject(MemberSerialization.OptIn)]
	public class Message : Draft
	{
		MessageType type;

		[JsonProperty]
		public MessageType Type
		{
			get { return type; }
			internal set { type = value; }
		}

		[JsonProperty]
		public bool WereError;

		/// <summary>
		/// The actor the message came from, when it arrived over the Akka channel.
		/// </summary>
		public IActorRef ActorRef { get; set; }

		/// <summary>
		/// For a message rebuilt from its serialized members or from the parts of a split message.
		/// </summary>
		[JsonConstructor]
		internal Message()
		{
		}

		/// <summary>
		/// The type int is written first, and ExternalDataOffset points past it so iterators see
		/// only appended fields.
		/// </summary>
		public Message(MessageType type)
		{
			this.type = type;
			WriteInt((int) type);
			Header.ExternalDataOffset = sizeof (int);
		}

		public Message(byte[] bufferToProcess, int startIndex, int msgLen)
			: base(bufferToProcess, startIndex, msgLen)
		{
			int rawType = 0;
			int offset = 0;
			// Any payload shorter than four bytes sets WereError and leaves Type at its default.
			WereError = !ReadInt(ref offset, out rawType);
			if (!WereError)
				type = (MessageType) rawType;
		}

		///
		///  Возвращает буфер, содержащий:
		///  размер + смещение + сообщение
		///
		public byte[] Data
		{
			// The whole capacity is copied, including unused aligned space, while PayloadSize
			// records only the written length; FindNext uses PayloadSize and SkipEmptyHeaders
			// steps over the zero tail.
			get
			{
				byte[] mutablePayload = MutablePayload;
				var buffter = new byte[Header.HeaderSize + mutablePayload.Length];
				Array.Copy(BitConverter.GetBytes(Header.PayloadSize), buffter, sizeof (int));
				Array.Copy(BitConverter.GetBytes(Header.ExternalDataOffset), 0, buffter, sizeof (int), sizeof (int));
				Array.Copy(mutablePayload, 0, buffter, Header.HeaderSize, mutablePayload.Length);
				return buffter;
			}
		}

		/// <summary>
		/// Byte count of the payload as it is sent, the unused aligned tail included.
		/// </summary>
		public long DataLength
		{
			get { return MutablePayload.Length; }
		}

		/// <summary>
		/// The first message each end of a channel sends: its int payload must be the hello value.
		/// </summary>
		public static Message CreateHandShake()
		{
			var message = new Message(MessageType.HandshakeAck);
			message.WriteInt(Channel.helloValue);
			return message;
		}

		public static Message CreateInitProcessResponse()
		{
			return new Message(MessageType.Stop);
		}

		/// <summary>
		/// The first part of a split message: everything but the payload, which follows in
		/// MessageMultiPartContent parts.
		/// </summary>
		public MessageMultiPartHeader GetMultiPartHeader()
		{
			return new MessageMultiPartHeader(Type) {
				WereError = WereError,
				WriteOffset = writeOffset,
				CapacityAfterHeader = capacityAfterHeader,
				Header = Header
			};
		}

		public static int FindNext(byte[] buffer, uint start, uint end)
		{
			return FindNext(Header.HeaderSize, buffer, start, end);
		}

		public static int SkipEmptyHeaders(byte[] buffer, int startIndex, int endIndex)
		{
			return SkipEmptyHeaders(Header.HeaderSize, buffer, startIndex, endIndex);
		}
	}
}
