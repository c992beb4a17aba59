/*
 * Serializable holder for an IPC Message and a multipart message, both included by opt-in JSON
 * serialization and null until set.
 */
using Newtonsoft.Json;

namespace EvidenceCenter.ApplicationClient.Akka
{
    [JsonObject(MemberSerialization.OptIn)]
    internal class ResendToPeerMessage
    {
        [JsonProperty]
        public global::Fennetor.Core.IPC.Message Msg
        {
            get;
            set;
        }

        [JsonProperty]
        public global::Fennetor.Core.IPC.MessageMultiPartBase MultiPartMsg
        {
            get;
            set;
        }
    }
}
