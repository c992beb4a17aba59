/*
 * A JSON-serializable record that names a remote actor by server address and actor name. Opt-in
 * serialization writes only the two private fields, and the private constructor lets Json.NET
 * create instances before it fills them.
 */
using Newtonsoft.Json;

namespace EvidenceCenter.ApplicationClient.Akka
{
    [JsonObject(MemberSerialization.OptIn)]
    internal class InitActorConnection
    {
        [JsonProperty(nameof(ServerAddress))]
        private readonly global::Akka.Actor.Address serverAddress;

        [JsonProperty(nameof(ActorName))]
        private readonly string actorName;

        public global::Akka.Actor.Address ServerAddress => serverAddress;

        public string ActorName => actorName;

        /// <summary>
        /// Recomputed on each read from both properties through a format string from l.b.
        /// </summary>
        public string Path => string.Format(global::l.b("Ｍ\ue87d\u2eb4\udf44ﰈᣄ痚ᓤ泌勀", 1), ServerAddress, ActorName);

        [JsonConstructor]
        private InitActorConnection()
        {
        }

        public InitActorConnection(global::Akka.Actor.Address serverAddress, string actorName)
        {
            this.serverAddress = serverAddress;
            this.actorName = actorName;
        }
    }
}
