using System;
using Newtonsoft.Json;

namespace Fennetor.Core.IPC
{
	/// <summary>
	/// One slice of a split message's payload; the receiving MessageMultiPartHeader joins the slices
	/// in the order they arrive.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class MessageMultiPartContent : MessageMultiPartBase
	{
		[JsonProperty]
		public MessageType Type { get; set; }

		[JsonProperty]
		public byte[] Data { get; set; }

		[JsonConstructor]
		protected MessageMultiPartContent()
		{
		}

		public MessageMultiPartContent(MessageType type, byte[] payload, int offset, uint length)
		{
			Type = type;
			Data = new byte[length];
			Array.Copy(payload, offset, Data, 0, length);
		}
	}
}
