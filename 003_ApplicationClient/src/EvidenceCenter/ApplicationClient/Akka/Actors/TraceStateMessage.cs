/*
 * A serializable message that reports whether trace is enabled. Json.NET builds it through the
 * private constructor and sets the opted-in property.
 */
using Newtonsoft.Json;

namespace EvidenceCenter.ApplicationClient.Akka.Actors
{
  [JsonObject(MemberSerialization.OptIn)]
  public class TraceStateMessage
  {
    [JsonProperty]
    public bool IsTraceEnabled { get; set; }

    [JsonConstructor]
    private TraceStateMessage()
    {
    }

    public TraceStateMessage(bool isTraceEnabled)
    {
      IsTraceEnabled = isTraceEnabled;
    }
  }
}
