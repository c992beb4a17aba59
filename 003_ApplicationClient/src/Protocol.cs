/*
 * Holds the protobuf-net length-prefix style used for framing, plus string tags naming each
 * protocol message and the handshake values.
 */
using ProtoBuf;

public static class Protocol
{
    /// <summary>
    /// Base128 writes each message's length as a varint, so a reader using a different prefix style
    /// would misread message boundaries.
    /// </summary>
    public const PrefixStyle Prefix = PrefixStyle.Base128;

    public const string ProcessClosed = "PROCESS_CLOSED";

    public const string ProgressInfo = "PROGRESS_INFO";

    public const string DataReady = "DATA_READY";

    /// <summary>
    /// MessageKind has no numeric code matching this tag or InitializeProcess.
    /// </summary>
    public const string UpdateRequired = "UPDATE_REQUIRED";

    public const string HandShake = "HAND_SHAKE";

    public const string NewTask = "NEW_TASK";

    public const string TaskFinished = "TASK_FINISHED";

    public const string InitializeProcess = "INITIALIZE_PROCESS";

    public const string HeartBeat = "HEART_BEAT";

    public const string OkResponse = "Ok_R_Ok";

    public const string HandshakeKey = "1234567890apphand";
}
