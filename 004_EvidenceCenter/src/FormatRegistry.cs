/*
 * Identifies a file's format by matching its leading bytes against a fixed table of MediaFileInfo
 * entries, and answers whether a file counts as an image or a video. The static constructor builds
 * every entry, groups them into the audio, video and other arrays, and joins those behind the
 * TaskRegistry.l9 entries into one search list. From that list it sets how many bytes to read.
 * FindFormatForFile reads at most that many bytes from the start of a file, and FindFormatInBuffer
 * returns the first entry whose Options accept the buffer, so the order of the arrays decides
 * which entry wins. IsImageFile and IsVideoFile first try a quick extension match and only read
 * the file's content when no extension matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base.Helpers;

/// <summary>
/// Static holder for every format entry and the lookups over them. All fields are static readonly
/// and are set only in the static constructor, so the whole table is built once, before the first
/// member is used.
/// </summary>
public static class FormatRegistry
{private static readonly int MaxChunkCount;

/// <summary>
/// Number of leading bytes FindFormatForFile reads from a file. It is the larger of MaxChunkCount
/// and 256, so it is never below 256.
/// </summary>
private static readonly int MinReadLength;

/// <summary>
/// All 47 audio entries, in declaration order. Within AllFormats they come before the video
/// entries, so an audio entry is tried first.
/// </summary>
public static readonly MediaFileInfo[] AudioFormats;

/// <summary>
/// Array holding the single OtherFormat entry. It comes last in AllFormats.
/// </summary>
public static readonly MediaFileInfo[] OtherFormats;

/// <summary>
/// Search order used by GetFormat and GetFormatFromBytes: the TaskRegistry.l9 entries, then
/// AudioFormats, VideoFormats and OtherFormats. Because the lookup returns the first match, moving
/// a group changes the result for any buffer that two entries both accept.
/// </summary>
private static readonly MediaFileInfo[] AllFormats;

/// <summary>
/// All 39 video entries, in declaration order. IsVideoFile searches only this array when it reads a
/// file's content.
/// </summary>
public static readonly MediaFileInfo[] VideoFormats;

/// <summary>
/// Lookup keyed by extension, using invariant-culture, case-insensitive keys. The static
/// constructor puts exactly one entry in it, which maps to OtherFormat.
/// </summary>
public static readonly IReadOnlyDictionary<string, MediaFileInfo> FormatsByExtension;

/// <summary>
/// Audio entries 01 to 23 and 24 to 47 are private and are reached only through AudioFormats and
/// AllFormats. Each is built in the static constructor from a media type, an optional signature and
/// an extension list.
/// </summary>
private static readonly MediaFileInfo AudioFormat01;

private static readonly MediaFileInfo AudioFormat02;

private static readonly MediaFileInfo AudioFormat03;

private static readonly MediaFileInfo AudioFormat04;

private static readonly MediaFileInfo AudioFormat05;

private static readonly MediaFileInfo AudioFormat06;

private static readonly MediaFileInfo AudioFormat07;

private static readonly MediaFileInfo AudioFormat08;

private static readonly MediaFileInfo AudioFormat09;

private static readonly MediaFileInfo AudioFormat10;

private static readonly MediaFileInfo AudioFormat11;

private static readonly MediaFileInfo AudioFormat12;

private static readonly MediaFileInfo AudioFormat13;

private static readonly MediaFileInfo AudioFormat14;

private static readonly MediaFileInfo AudioFormat15;

private static readonly MediaFileInfo AudioFormat16;

private static readonly MediaFileInfo AudioFormat17;

private static readonly MediaFileInfo AudioFormat18;

private static readonly MediaFileInfo AudioFormat19;

private static readonly MediaFileInfo AudioFormat20;

private static readonly MediaFileInfo AudioFormat21;

private static readonly MediaFileInfo AudioFormat22;

private static readonly MediaFileInfo AudioFormat23;

/// <summary>
/// Video entries are public, so other code can name a single format. IsVideoFile uses VideoFormat05
/// and VideoFormat24 for its default extensions.
/// </summary>
public static readonly MediaFileInfo VideoFormat01;

public static readonly MediaFileInfo VideoFormat02;

public static readonly MediaFileInfo VideoFormat03;

public static readonly MediaFileInfo VideoFormat04;

public static readonly MediaFileInfo VideoFormat05;

public static readonly MediaFileInfo VideoFormat06;

public static readonly MediaFileInfo VideoFormat07;

public static readonly MediaFileInfo VideoFormat08;

public static readonly MediaFileInfo VideoFormat09;

public static readonly MediaFileInfo VideoFormat10;

public static readonly MediaFileInfo VideoFormat11;

public static readonly MediaFileInfo VideoFormat12;

public static readonly MediaFileInfo VideoFormat13;

public static readonly MediaFileInfo VideoFormat14;

public static readonly MediaFileInfo VideoFormat15;

public static readonly MediaFileInfo VideoFormat16;

public static readonly MediaFileInfo VideoFormat17;

public static readonly MediaFileInfo VideoFormat18;

public static readonly MediaFileInfo VideoFormat19;

public static readonly MediaFileInfo VideoFormat20;

public static readonly MediaFileInfo VideoFormat21;

public static readonly MediaFileInfo VideoFormat22;

public static readonly MediaFileInfo VideoFormat23;

public static readonly MediaFileInfo VideoFormat24;

public static readonly MediaFileInfo VideoFormat25;

public static readonly MediaFileInfo VideoFormat26;

public static readonly MediaFileInfo VideoFormat27;

public static readonly MediaFileInfo VideoFormat28;

public static readonly MediaFileInfo VideoFormat29;

public static readonly MediaFileInfo VideoFormat30;

public static readonly MediaFileInfo VideoFormat31;

public static readonly MediaFileInfo VideoFormat32;

public static readonly MediaFileInfo VideoFormat33;

public static readonly MediaFileInfo VideoFormat34;

public static readonly MediaFileInfo VideoFormat35;

public static readonly MediaFileInfo VideoFormat36;

public static readonly MediaFileInfo VideoFormat37;

public static readonly MediaFileInfo VideoFormat38;

public static readonly MediaFileInfo VideoFormat39;

private static readonly MediaFileInfo AudioFormat24;

private static readonly MediaFileInfo AudioFormat25;

private static readonly MediaFileInfo AudioFormat26;

private static readonly MediaFileInfo AudioFormat27;

private static readonly MediaFileInfo AudioFormat28;

private static readonly MediaFileInfo AudioFormat29;

private static readonly MediaFileInfo AudioFormat30;

private static readonly MediaFileInfo AudioFormat31;

private static readonly MediaFileInfo AudioFormat32;

private static readonly MediaFileInfo AudioFormat33;

private static readonly MediaFileInfo AudioFormat34;

private static readonly MediaFileInfo AudioFormat35;

private static readonly MediaFileInfo AudioFormat36;

private static readonly MediaFileInfo AudioFormat37;

private static readonly MediaFileInfo AudioFormat38;

private static readonly MediaFileInfo AudioFormat39;

private static readonly MediaFileInfo AudioFormat40;

private static readonly MediaFileInfo AudioFormat41;

private static readonly MediaFileInfo AudioFormat42;

private static readonly MediaFileInfo AudioFormat43;

private static readonly MediaFileInfo AudioFormat44;

private static readonly MediaFileInfo AudioFormat45;

private static readonly MediaFileInfo AudioFormat46;

private static readonly MediaFileInfo AudioFormat47;

/// <summary>
/// Single entry of type Other, built with the ShellLink signature. It is the last entry AllFormats
/// tries.
/// </summary>
public static readonly MediaFileInfo OtherFormat;

/// <summary>
/// Returns the entry held in TaskRegistry.ContactsTask. Nothing is built here, so the result is
/// whatever that field holds when this is called.
/// </summary>
public static MediaFileInfo ImageSignatures()
{return TaskRegistry.ContactsTask;
}

/// <summary>
/// Returns the entry held in TaskRegistry.ly, unchanged.
/// </summary>
public static MediaFileInfo TextFormat()
{return TaskRegistry.ly;
}

/// <summary>
/// Returns TaskRegistry.MessagesTask. IsImageFile takes the default extension list from this
/// entry's ExtensionsWithDot.
/// </summary>
public static MediaFileInfo ExecutableFormat()
{return TaskRegistry.MessagesTask;
}

/// <summary>
/// Returns the entry held in TaskRegistry.PicturesTask, unchanged.
/// </summary>
public static MediaFileInfo PdfFormat()
{return TaskRegistry.PicturesTask;
}

/// <summary>
/// Returns TaskRegistry.DefaultTask. IsImageFile adds this entry's ExtensionWithDot to its default
/// extension list.
/// </summary>
public static MediaFileInfo ArchiveFormat()
{return TaskRegistry.DefaultTask;
}

/// <summary>
/// Returns the entry held in TaskRegistry.ld, unchanged.
/// </summary>
public static MediaFileInfo DocumentFormat()
{return TaskRegistry.ld;
}

/// <summary>
/// Sniffs the file's content against the full AllFormats order. It returns null when the file can't
/// be read, is empty or matches no entry.
/// </summary>
public static MediaFileInfo GetFormat(FileInfo file)
{return FindFormatForFile(AllFormats, file);
}

/// <summary>
/// Opens a stream on the file, reads one block from its start and matches that block against the
/// given formats. The using block disposes the stream on every return path, including the null
/// result.
/// </summary>
public static MediaFileInfo FindFormatForFile(MediaFileInfo[] formats, FileInfo file)
{using (Stream stream = file.CreateByteStream())
{if (stream != null && stream.CanRead)
{long length = stream.Length;
// Reads the smaller of the file length and MinReadLength. For example, with MinReadLength 256, a
// 100-byte file gives count 100 and a 5000-byte file gives count 256. The cast can't overflow
// because the int branch is taken only when length is below an int value.
int count = length < MinReadLength ? (int)length : MinReadLength;
// The buffer is sized to count, so a short file gives a short buffer rather than a padded 256-byte
// one. The formats then see exactly the bytes the file has, up to the limit.
byte[] buffer = new byte[count];
// A zero-length file gives count 0, and Read returns 0, so matching is skipped and the method
// falls through to null.
if (stream.Read(buffer, 0, count) > 0)
{return FindFormatInBuffer(formats, buffer);
}}
// Reached when the stream is null, can't be read, or yields no bytes.
return null;
}}

/// <summary>
/// Matches a caller-supplied buffer against AllFormats without any length limit. The caller decides
/// how many leading bytes to pass.
/// </summary>
public static MediaFileInfo GetFormatFromBytes(byte[] buffer)
{return FindFormatInBuffer(AllFormats, buffer);
}

/// <summary>
/// Returns the first format, in array order, whose Options.TryAppend accepts the buffer. A format
/// with null Options gives null, and null == true is false, so that format is skipped. An empty
/// array, or no match at all, returns null.
/// </summary>
private static MediaFileInfo FindFormatInBuffer(MediaFileInfo[] formats, byte[] buffer)
{return formats.FirstOrDefault((MediaFileInfo format) => format.Options?.TryAppend(buffer) == true);
}

/// <summary>
/// Same first-match lookup as GetFormatFromBytes, but only over the TaskRegistry.l9 entries, with
/// no audio, video or other entries.
/// </summary>
public static MediaFileInfo GetFormatFromSignatures(byte[] buffer)
{return FindFormatInBuffer(TaskRegistry.l9, buffer);
}

/// <summary>
/// When no extension list is passed, the default is MessagesTask's ExtensionsWithDot plus
/// DefaultTask's single ExtensionWithDot. Content sniffing is limited to the TaskRegistry.l9 list
/// and must produce a format of type Image.
/// </summary>
public static bool IsImageFile(FileInfo file, out string extension, IEnumerable<string> extensions = null)
{if (extensions == null)
{extensions = ExecutableFormat().ExtensionsWithDot.Append(ArchiveFormat().ExtensionWithDot);
}
// The extension out value follows IsMediaFile's rules, so it can differ from the file name when
// the content matches an entry.
return IsMediaFile(file, extensions, TaskRegistry.l9, MediaFileType.Image, out extension);
}

/// <summary>
/// When no extension list is passed, the default holds just the extensions of VideoFormat05 and
/// VideoFormat24. Any other video extension falls through to content sniffing over VideoFormats.
/// </summary>
public static bool IsVideoFile(FileInfo file, out string extension, IEnumerable<string> extensions = null)
{if (extensions == null)
{extensions = new string[2]{VideoFormat05.ExtensionWithDot, VideoFormat24.ExtensionWithDot};
}
// Because only VideoFormats is searched here, an audio entry can't win, even where it shares a
// signature with a video entry.
return IsMediaFile(file, extensions, VideoFormats, MediaFileType.Video, out extension);
}

/// <summary>
/// Two-stage test: an extension match returns true at once, and otherwise the content is sniffed
/// against the given formats and must match the requested media type. The extension out value
/// always starts as the file's own extension.
/// </summary>
private static bool IsMediaFile(FileInfo file, IEnumerable<string> extensions, MediaFileInfo[] formats, MediaFileType mediaFileType, out string extension)
{MediaFileInfo format;
// The extension is taken from the file name only, so this step never opens the file.
string fileExtension = Path.GetExtension(file.Name, true);
// Assigned before any return, so the out value holds the file's own extension on the
// extension-match path and on the no-match path.
extension = fileExtension;
// Any case-equal match as judged by TextUtil.AreEqual short-circuits to true without reading
// content, so a renamed file is accepted on its name alone.
if (extensions.Any((string candidate) => TextUtil.AreEqual(candidate, fileExtension)))
{return true;
}
// Reached only when the extension didn't match. This reads up to MinReadLength bytes from the
// file.
format = FindFormatForFile(formats, file);
// The detected format's extension replaces the file's own one, even when its media type then fails
// the test.
if (format != null)
{extension = format.ExtensionWithDot;
// For example, a file sniffed as an audio entry inside IsVideoFile could only come from a mixed
// list. With VideoFormats, every match has type Video, so this is true.
return format.MediaFileType == mediaFileType;
}
// No extension match and no content match. The extension out value still holds the file name's
// extension.
return false;
}

/// <summary>
/// Builds all entries, then the arrays, then the derived limits, in that order. The arrays copy the
/// field references when they are created, so building an array before its fields are set would
/// store null elements. MaxChunkCount needs AllFormats, and MinReadLength needs MaxChunkCount.
/// </summary>
static FormatRegistry()
{int cf = 9;
// Each video entry takes the Video type, an optional signature and a one-element extension array
// produced by DecodeString. VideoFormat01 and VideoFormat02 share the ThreeGpFtyp signature, so
// within VideoFormats the first one that accepts a buffer wins.
FormatRegistry.VideoFormat01 = new MediaFileInfo(MediaFileType.Video, FileSignatures.ThreeGpFtyp, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat02 = new MediaFileInfo(MediaFileType.Video, FileSignatures.ThreeGpFtyp, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
// Built with no signature argument. Such an entry can still match by extension in IsMediaFile, but
// content matching depends on what its Options hold.
FormatRegistry.VideoFormat03 = new MediaFileInfo(MediaFileType.Video, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat04 = new MediaFileInfo(MediaFileType.Video, FileSignatures.Int32One, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat05 = new MediaFileInfo(MediaFileType.Video, FileSignatures.Avi, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat06 = new MediaFileInfo(MediaFileType.Video, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat07 = new MediaFileInfo(MediaFileType.Video, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat08 = new MediaFileInfo(MediaFileType.Video, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat09 = new MediaFileInfo(MediaFileType.Video, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat10 = new MediaFileInfo(MediaFileType.Video, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat11 = new MediaFileInfo(MediaFileType.Video, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat12 = new MediaFileInfo(MediaFileType.Video, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat13 = new MediaFileInfo(MediaFileType.Video, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat14 = new MediaFileInfo(MediaFileType.Video, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat15 = new MediaFileInfo(MediaFileType.Video, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat16 = new MediaFileInfo(MediaFileType.Video, FileSignatures.IsoMp4Brands, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat17 = new MediaFileInfo(MediaFileType.Video, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat18 = new MediaFileInfo(MediaFileType.Video, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat19 = new MediaFileInfo(MediaFileType.Video, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat20 = new MediaFileInfo(MediaFileType.Video, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat21 = new MediaFileInfo(MediaFileType.Video, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat22 = new MediaFileInfo(MediaFileType.Video, FileSignatures.QuickTime, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat23 = new MediaFileInfo(MediaFileType.Video, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat24 = new MediaFileInfo(MediaFileType.Video, FileSignatures.FtypBox, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat25 = new MediaFileInfo(MediaFileType.Video, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
// The only entry built from a signature alone, with no extension array.
FormatRegistry.VideoFormat26 = new MediaFileInfo(MediaFileType.Video, MpegSignatures.PackHeader);
FormatRegistry.VideoFormat27 = new MediaFileInfo(MediaFileType.Video, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat28 = new MediaFileInfo(MediaFileType.Video, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat29 = new MediaFileInfo(MediaFileType.Video, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
// VideoFormat30, VideoFormat31 and three audio entries all use the Ogg signature. In AllFormats
// the audio ones are tried first, so a buffer they accept resolves to audio before any video entry
// is reached.
FormatRegistry.VideoFormat30 = new MediaFileInfo(MediaFileType.Video, FileSignatures.Ogg, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat31 = new MediaFileInfo(MediaFileType.Video, FileSignatures.Ogg, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat32 = new MediaFileInfo(MediaFileType.Video, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat33 = new MediaFileInfo(MediaFileType.Video, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat34 = new MediaFileInfo(MediaFileType.Video, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat35 = new MediaFileInfo(MediaFileType.Video, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat36 = new MediaFileInfo(MediaFileType.Video, FileSignatures.GifLead, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat37 = new MediaFileInfo(MediaFileType.Video, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat38 = new MediaFileInfo(MediaFileType.Video, FileSignatures.Ebml, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.VideoFormat39 = new MediaFileInfo(MediaFileType.Video, FileSignatures.AsfHeader, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
// Audio entries follow the same constructor pattern with the Audio type. AudioFormat01 shares
// ThreeGpFtyp with the first two video entries and comes before them in AllFormats.
FormatRegistry.AudioFormat01 = new MediaFileInfo(MediaFileType.Audio, FileSignatures.ThreeGpFtyp, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat02 = new MediaFileInfo(MediaFileType.Audio, FileSignatures.Iff8svx, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat03 = new MediaFileInfo(MediaFileType.Audio, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat04 = new MediaFileInfo(MediaFileType.Audio, FileSignatures.Aac, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat05 = new MediaFileInfo(MediaFileType.Audio, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat06 = new MediaFileInfo(MediaFileType.Audio, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat07 = new MediaFileInfo(MediaFileType.Audio, FileSignatures.Aiff, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat08 = new MediaFileInfo(MediaFileType.Audio, FileSignatures.AiffVariants, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat09 = new MediaFileInfo(MediaFileType.Audio, FileSignatures.AmrHeader, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat10 = new MediaFileInfo(MediaFileType.Audio, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat11 = new MediaFileInfo(MediaFileType.Audio, FileSignatures.AuSound, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat12 = new MediaFileInfo(MediaFileType.Audio, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat13 = new MediaFileInfo(MediaFileType.Audio, FileSignatures.CddaFormat, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat14 = new MediaFileInfo(MediaFileType.Audio, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat15 = new MediaFileInfo(MediaFileType.Audio, FileSignatures.DssHeader, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat16 = new MediaFileInfo(MediaFileType.Audio, FileSignatures.MsVoice, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat17 = new MediaFileInfo(MediaFileType.Audio, FileSignatures.Flac, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat18 = new MediaFileInfo(MediaFileType.Audio, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat19 = new MediaFileInfo(MediaFileType.Audio, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat20 = new MediaFileInfo(MediaFileType.Audio, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat21 = new MediaFileInfo(MediaFileType.Audio, FileSignatures.M4aFtyp, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat22 = new MediaFileInfo(MediaFileType.Audio, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat23 = new MediaFileInfo(MediaFileType.Audio, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat24 = new MediaFileInfo(MediaFileType.Audio, FileSignatures.MidiHeader, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
// AudioFormat24 and AudioFormat25 share the MidiHeader signature, so AudioFormat25 can win only
// for a buffer that AudioFormat24's Options reject.
FormatRegistry.AudioFormat25 = new MediaFileInfo(MediaFileType.Audio, FileSignatures.MidiHeader, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat26 = new MediaFileInfo(MediaFileType.Audio, FileSignatures.MmmdHeader, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat27 = new MediaFileInfo(MediaFileType.Audio, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat28 = new MediaFileInfo(MediaFileType.Audio, FileSignatures.Mp3Frames, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat29 = new MediaFileInfo(MediaFileType.Audio, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat30 = new MediaFileInfo(MediaFileType.Audio, FileSignatures.MsVoice, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat31 = new MediaFileInfo(MediaFileType.Audio, FileSignatures.Ogg, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat32 = new MediaFileInfo(MediaFileType.Audio, FileSignatures.Ogg, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat33 = new MediaFileInfo(MediaFileType.Audio, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat34 = new MediaFileInfo(MediaFileType.Audio, FileSignatures.Qcelp, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat35 = new MediaFileInfo(MediaFileType.Audio, FileSignatures.RealMediaVariants, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat36 = new MediaFileInfo(MediaFileType.Audio, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat37 = new MediaFileInfo(MediaFileType.Audio, FileSignatures.RealMediaMagic, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat38 = new MediaFileInfo(MediaFileType.Audio, FileSignatures.RmidData, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat39 = new MediaFileInfo(MediaFileType.Audio, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat40 = new MediaFileInfo(MediaFileType.Audio, FileSignatures.Ogg, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat41 = new MediaFileInfo(MediaFileType.Audio, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat42 = new MediaFileInfo(MediaFileType.Audio, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat43 = new MediaFileInfo(MediaFileType.Audio, FileSignatures.WaveFormat, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat44 = new MediaFileInfo(MediaFileType.Audio, FileSignatures.Ebml, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
// AudioFormat45 and AudioFormat46 share AsfHeader with VideoFormat39. Since AudioFormats comes
// first in AllFormats, GetFormat reports the audio entry for a buffer both accept.
FormatRegistry.AudioFormat45 = new MediaFileInfo(MediaFileType.Audio, FileSignatures.AsfHeader, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat46 = new MediaFileInfo(MediaFileType.Audio, FileSignatures.AsfHeader, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
FormatRegistry.AudioFormat47 = new MediaFileInfo(MediaFileType.Audio, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
// Built last among the entries so it is available to OtherFormats and FormatsByExtension below.
FormatRegistry.OtherFormat = new MediaFileInfo(MediaFileType.Other, FileSignatures.ShellLink, new string[]{ProfileHolder.DecodeString("\u0003\u0003\u0003\u0011\u0010\u0010\u0010", cf)});
// Lists the fields in numeric order. That order is the try order within the group, so reordering
// it can change which of two entries sharing a signature is returned.
FormatRegistry.VideoFormats = new MediaFileInfo[]{VideoFormat01, VideoFormat02, VideoFormat03, VideoFormat04, VideoFormat05, VideoFormat06, VideoFormat07, VideoFormat08, VideoFormat09, VideoFormat10, VideoFormat11, VideoFormat12, VideoFormat13, VideoFormat14, VideoFormat15, VideoFormat16, VideoFormat17, VideoFormat18, VideoFormat19, VideoFormat20, VideoFormat21, VideoFormat22, VideoFormat23, VideoFormat24, VideoFormat25, VideoFormat26, VideoFormat27, VideoFormat28, VideoFormat29, VideoFormat30, VideoFormat31, VideoFormat32, VideoFormat33, VideoFormat34, VideoFormat35, VideoFormat36, VideoFormat37, VideoFormat38, VideoFormat39};
FormatRegistry.AudioFormats = new MediaFileInfo[]{AudioFormat01, AudioFormat02, AudioFormat03, AudioFormat04, AudioFormat05, AudioFormat06, AudioFormat07, AudioFormat08, AudioFormat09, AudioFormat10, AudioFormat11, AudioFormat12, AudioFormat13, AudioFormat14, AudioFormat15, AudioFormat16, AudioFormat17, AudioFormat18, AudioFormat19, AudioFormat20, AudioFormat21, AudioFormat22, AudioFormat23, AudioFormat24, AudioFormat25, AudioFormat26, AudioFormat27, AudioFormat28, AudioFormat29, AudioFormat30, AudioFormat31, AudioFormat32, AudioFormat33, AudioFormat34, AudioFormat35, AudioFormat36, AudioFormat37, AudioFormat38, AudioFormat39, AudioFormat40, AudioFormat41, AudioFormat42, AudioFormat43, AudioFormat44, AudioFormat45, AudioFormat46, AudioFormat47};
FormatRegistry.OtherFormats = new MediaFileInfo[1]{OtherFormat};
// ToArray fixes the joined order once. Later lookups over AllFormats then don't re-run the Concat
// chain.
FormatRegistry.AllFormats = TaskRegistry.l9.Concat(FormatRegistry.AudioFormats).Concat(FormatRegistry.VideoFormats).Concat(FormatRegistry.OtherFormats).ToArray();
// An entry with null Options counts as 0. AllFormats always holds at least the audio entries, so
// Max has elements to scan.
FormatRegistry.MaxChunkCount = FormatRegistry.AllFormats.Max((MediaFileInfo format) => format.Options?.ChunkCount() ?? 0);
// For example, if the largest ChunkCount is 64 the read length is 256, and if it is 1024 the read
// length is 1024.
FormatRegistry.MinReadLength = Math.Max(MaxChunkCount, 256);
// Created with a case-insensitive comparer, so keys that differ only in letter case find the same
// entry. The one key is produced by DecodeString with the same cf value.
FormatRegistry.FormatsByExtension = new Dictionary<string, MediaFileInfo>(StringComparer.InvariantCultureIgnoreCase) {{ProfileHolder.DecodeString("\u0002", cf), OtherFormat}};
}}
