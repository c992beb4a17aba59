/*
 * A message that asks the logger actor to turn trace output on or off. Only the properties marked
 * JsonProperty are serialized, and Json.NET builds the object through the private constructor.
 */
using EvidenceCenter.Base.Acquisition.Remote;
using Newtonsoft.Json;

namespace EvidenceCenter.ApplicationClient.Akka.Actors
{
  [JsonObject(MemberSerialization.OptIn)]
  public class ChangeTraceStateMessage
  {
    [JsonProperty]
    public bool ToEnableTrace { get; set; }

    [JsonProperty]
    public IConnectedClientInfo ConnectedClientInfo { get; set; }

    [JsonConstructor]
    private ChangeTraceStateMessage()
    {
    }

    public ChangeTraceStateMessage(bool toEnableTrace)
    {
      ToEnableTrace = toEnableTrace;
    }
  }
}
