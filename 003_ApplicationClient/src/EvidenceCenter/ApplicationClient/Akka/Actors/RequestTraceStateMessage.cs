/*
 * An empty serializable message with no fields; only its type carries meaning.
 */
using Newtonsoft.Json;

namespace EvidenceCenter.ApplicationClient.Akka.Actors
{
  [JsonObject(MemberSerialization.OptIn)]
  public class RequestTraceStateMessage
  {
    [JsonConstructor]
    public RequestTraceStateMessage()
    {
    }
  }
}
