/*
 * Stores option values for a screen-capture acquisition of a messenger app: the chosen app, limits
 * on chats, messages and calls, and four on/off switches. Each property only reads and writes its
 * private backing field. protobuf-net uses the tags on the properties, while binary serialization
 * works on the private fields themselves.
 */
using System;
using System.Xml.Serialization;
using EvidenceCenter.Base.Analyzers.Messenger;
using ProtoBuf;

namespace EvidenceCenter.Options.Acquisition.Mobile
{
	[ProtoContract]
	[Serializable]
	public class ScreenCapturerAcquisitionOptions
	{
		private MessengerType chosenApp;

		/// <summary>
		/// The three counts are stored exactly as set, because no setter checks ranges. Zero or
		/// negative values pass through unchanged to the code that reads them.
		/// </summary>
		private int chatsCount;

		private int messagesCount;

		private int callsCount;

		private bool openAttachedImages;

		private bool capturingChannels;

		private bool capturingChatBots;

		private bool capturingProfileInfo;

		/// <summary>
		/// This field is lost on every save and load. Binary serialization skips it, and it has no
		/// protobuf tag and is not public, so protobuf-net and XmlSerializer leave it out too.
		/// </summary>
		[field: NonSerialized]
		internal string transientNote;

		/// <summary>
		/// Tags 1 to 8 identify these properties in saved data. Renumbering any tag stops
		/// previously saved options from loading into the right property.
		/// </summary>
		[ProtoMember(1, Name = "ChosenApp")]
		[XmlElement(Type = typeof(MessengerType))]
		public MessengerType ChosenApp
		{
			get
			{
				return chosenApp;
			}
			set
			{
				chosenApp = value;
			}
		}

		[ProtoMember(2, Name = "ChatsCount")]
		public int ChatsCount
		{
			get
			{
				return chatsCount;
			}
			set
			{
				chatsCount = value;
			}
		}

		[ProtoMember(3, Name = "MessagesCount")]
		public int MessagesCount
		{
			get
			{
				return messagesCount;
			}
			set
			{
				messagesCount = value;
			}
		}

		[ProtoMember(4, Name = "CallsCount")]
		public int CallsCount
		{
			get
			{
				return callsCount;
			}
			set
			{
				callsCount = value;
			}
		}

		[ProtoMember(5, Name = "OpenAttachedImages")]
		public bool OpenAttachedImages
		{
			get
			{
				return openAttachedImages;
			}
			set
			{
				openAttachedImages = value;
			}
		}

		[ProtoMember(6, Name = "CapturingChannels")]
		public bool CapturingChannels
		{
			get
			{
				return capturingChannels;
			}
			set
			{
				capturingChannels = value;
			}
		}

		[ProtoMember(7, Name = "CapturingChatBots")]
		public bool CapturingChatBots
		{
			get
			{
				return capturingChatBots;
			}
			set
			{
				capturingChatBots = value;
			}
		}

		[ProtoMember(8, Name = "CapturingProfileInfo")]
		public bool CapturingProfileInfo
		{
			get
			{
				return capturingProfileInfo;
			}
			set
			{
				capturingProfileInfo = value;
			}
		}

		/// <summary>
		/// XmlSerializer and protobuf-net call this constructor when they rebuild instances during
		/// loading.
		/// </summary>
		public ScreenCapturerAcquisitionOptions()
		{
		}
	}
}
