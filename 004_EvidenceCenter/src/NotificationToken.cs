/// <summary>
/// Handler that a scanner calls with each byte range it finds.
/// </summary>
public delegate void NotificationToken(ByteRange range);
