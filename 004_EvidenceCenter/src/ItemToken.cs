/// <summary>
/// Progress handler that observers receive: the stream position reached and the read speed.
/// </summary>
public delegate void ItemToken(long position, double speed);
