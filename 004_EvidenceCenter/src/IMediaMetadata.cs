/// <summary>
/// Media details: title, keywords, duration, codec, format, artist, and flags for video, audio,
/// encryption and corruption.
/// </summary>
public interface IMediaMetadata
{
	string Title { get; }
	string[] Keywords { get; }
	double Duration { get; }
	string Codec { get; }
	string Format { get; }
	string Artist { get; }
	bool HasVideo { get; }
	bool HasAudio { get; }
	bool IsEncrypted { get; }
	bool IsCorrupt { get; }
}
