/*
 * Collects the pieces of a message that arrives in parts and rebuilds one Message from them. The
 * header's serialized properties carry the expected part count and the message metadata. Put
 * appends each content part in arrival order. Merge, once the count matches, joins the parts' byte
 * arrays in that same order and copies the metadata onto a new Message.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace Fennetor.Core.IPC
{
    [JsonObject(MemberSerialization.OptIn)]
    public class MessageMultiPartHeader : MessageMultiPartBase
    {
        [JsonProperty]
        public int NumberOfParts { get; set; }

        [JsonProperty]
        public MessageType Type { get; set; }

        [JsonProperty]
        public bool WereError { get; set; }

        [JsonProperty]
        public uint WriteOffset { get; set; }

        [JsonProperty]
        public uint CapacityAfterHeader { get; set; }

        [JsonProperty]
        internal Header Header { get; set; }

        /// <summary>
        /// This list has no JsonProperty, so under opt-in serialization the collected parts stay in
        /// this instance only.
        /// </summary>
        private IList<MessageMultiPartContent> _parts = new List<MessageMultiPartContent>();

        [JsonConstructor]
        protected MessageMultiPartHeader()
        {

        }

        internal MessageMultiPartHeader(MessageType msgType)
        {
            Type = msgType;
        }

        public Message Merge()
        {
            // Merge returns null until exactly NumberOfParts parts have been put. With 3 expected,
            // both 2 and 4 parts give null.
            if (_parts.Count != NumberOfParts)
                return null;

            var mergedMessage = new Message();
            mergedMessage.Type = Type;
			mergedMessage.Header = Header;
            mergedMessage.WereError = WereError;
            mergedMessage.writeOffset = WriteOffset;
            mergedMessage.capacityAfterHeader = CapacityAfterHeader;

            // Parts of 4 and 6 bytes give a 10-byte buffer, and the second part is copied starting
            // at offset 4.
            var totalLength = _parts.Sum(p => p.Data.Length);
            var data = new byte[totalLength];

            var offset = 0;
            foreach (var part in _parts)
            {
                var d = part.Data;
                d.CopyTo(data, offset);
                offset += d.Length;
            }

            mergedMessage.SetInternalBuffer(data);
            return mergedMessage;
        }

        public void Put(MessageMultiPartContent msg)
        {
            _parts.Add(msg);
        }
    }
}
