///
/// Класс сообщения, передаваемого по каналу IPC
///
using System;
using System.Text;

namespace Fennetor.Core.IPC
{
	public class Message : Draft
	{
		MessageType type;

		public MessageType Type
		{
			get { return type; }
		}

		public bool WereError;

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
