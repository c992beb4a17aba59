/*
 * Matches stored byte signatures against the start of a file's data to recognise its format. Each
 * signature is an IChunkSource2 built once in the static constructor: a ByteSignature compares a
 * fixed prefix, an OffsetSignature compares several patterns separated by skipped gaps, and a
 * CompositeComponent groups alternatives. MatchesStream reads exactly the number of bytes a
 * signature reports through ChunkCount from the stream's current position and passes them to
 * TryAppend. Because that read moves the stream position forward, a caller testing several
 * signatures must put the stream back at the start between tests.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Fennetor.IO;
using Stream = System.IO.Stream;

/// <summary>
/// Holds the signature instances as static readonly fields. The shared header fields must be
/// assigned before the signatures that use them, which the static constructor's order ensures.
/// </summary>
public static class FileSignatures {
	/// <summary>
	/// The eight header bytes shared by Png, PngHeader and ApplePng, so those three signatures
	/// always agree on the prefix.
	/// </summary>
	private static readonly byte[] PngMagic;
	public static readonly IChunkSource2 Png;
	public static readonly IChunkSource2 PngHeader;
	public static readonly IChunkSource2 ApplePng;
	public static readonly IChunkSource2 Jpeg;
	public static readonly IChunkSource2 GifLead;
	public static readonly IChunkSource2 Bmp;
	public static readonly IChunkSource2 Tiff;
	public static readonly IChunkSource2 Gif;
	public static readonly IChunkSource2 MagicPair;
	public static readonly IChunkSource2 PnmVariants;
	public static readonly IChunkSource2 Psd;
	public static readonly IChunkSource2 ThreeGpFtyp;
	/// <summary>
	/// A single offset-0 part reused as the first part of eight OffsetSignature fields: Avi,
	/// CddaFormat, Qcelp, RmidData, WaveFormat, WebP, Cdr and Cmx.
	/// </summary>
	private static readonly KeyValuePair<int, byte[]> RiffHeader;
	public static readonly IChunkSource2 Int32One;
	public static readonly IChunkSource2 Avi;
	public static readonly IChunkSource2 FtypBox;
	public static readonly IChunkSource2 IsoMp4Brands;
	public static readonly IChunkSource2 QuickTime;
	public static readonly IChunkSource2 Ogg;
	public static readonly IChunkSource2 Ebml;
	public static readonly IChunkSource2 AsfHeader;
	public static readonly IChunkSource2 Iff8svx;
	public static readonly IChunkSource2 Aac;
	public static readonly IChunkSource2 Aiff;
	public static readonly IChunkSource2 AiffVariants;
	public static readonly IChunkSource2 AmrHeader;
	public static readonly IChunkSource2 AuSound;
	public static readonly IChunkSource2 CddaFormat;
	public static readonly IChunkSource2 DssHeader;
	public static readonly IChunkSource2 MsVoice;
	public static readonly IChunkSource2 Flac;
	public static readonly IChunkSource2 M4aFtyp;
	public static readonly IChunkSource2 MidiHeader;
	public static readonly IChunkSource2 MmmdHeader;
	public static readonly IChunkSource2 Mp3Frames;
	public static readonly IChunkSource2 Qcelp;
	public static readonly IChunkSource2 RealMediaVariants;
	public static readonly IChunkSource2 RealMediaMagic;
	public static readonly IChunkSource2 RmidData;
	public static readonly IChunkSource2 WaveFormat;
	public static readonly IChunkSource2 WebP;
	public static readonly IChunkSource2 Cdr;
	public static readonly IChunkSource2 Cmx;
	public static readonly IChunkSource2 OffsetMarker;
	public static readonly IChunkSource2 DwgVersionTag;
	public static readonly IChunkSource2 MakerVectorXml;
	public static readonly IChunkSource2 Hgb;
	public static readonly IChunkSource2 PsdMagic;
	public static readonly IChunkSource2 PaintShopPro;
	public static readonly IChunkSource2 Smk;
	public static readonly IChunkSource2 AutoShadeRender;
	public static readonly IChunkSource2 OleCompound;
	public static readonly IChunkSource2 WordPerfect;
	public static readonly IChunkSource2 ShellLink;

	/// <summary>
	/// Length is compared against the whole stream rather than the bytes left after the current
	/// position, so a stream already partly read can pass this check and then fail at the read
	/// below.
	/// </summary>
	public static bool MatchesStream(this IChunkSource2 source, Stream stream) {
		int count = source.ChunkCount();
		if (stream.Length < count) {
			return false;
		}
		byte[] buffer = new byte[count];
		// A single Read call may return fewer bytes than asked for, and any such short read is
		// reported as no match rather than read again.
		if (stream.Read(buffer, 0, count) != count) {
			return false;
		}
		// The buffer is exactly ChunkCount bytes long, so the signature's own length check passes
		// and only its byte comparison decides the result.
		return source.TryAppend(buffer);
	}

	/// <summary>
	/// The order of assignment matters. PngMagic, RiffHeader and Aiff are read by later lines, and
	/// an unassigned RiffHeader would carry a null array that the OffsetSignature constructor fails
	/// to clone.
	/// </summary>
	static FileSignatures() {
		PngMagic = new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
		Png = new ByteSignature(PngMagic);
		// The second part has offset 0, so it is compared directly after the eight magic bytes, at
		// positions 8 to 23, and ChunkCount is 24.
		PngHeader = new OffsetSignature(new KeyValuePair<int, byte[]>(0, PngMagic), new KeyValuePair<int, byte[]>(0, new byte[] { 0, 0, 0, 0xD, 0x49, 0x48, 0x44, 0x52, 0, 0, 0x04, 0xDF, 0, 0, 0x05, 00 }));
		// The gap of 4 is counted from the end of the magic bytes, so the four bytes compared are
		// at positions 12 to 15, giving a ChunkCount of 16.
		ApplePng = new OffsetSignature(new KeyValuePair<int, byte[]>(0, PngMagic), new KeyValuePair<int, byte[]>(4, new byte[] { 0x43, 0x67, 0x42, 0x49 }));
		Jpeg = new ByteSignature(new byte[] { 0xFF, 0xD8, 0xFF });
		GifLead = new ByteSignature(new byte[] { 0x47 });
		Bmp = new ByteSignature(new byte[] { 0x42, 0x4D });
		Tiff = new CompositeComponent(new IChunkSource2[] { new ByteSignature(new byte[] { 0x49, 0x49, 0x2A, 0 }), new ByteSignature(new byte[] { 0x4D, 0x4D, 0, 0x2A }) });
		Gif = new CompositeComponent(new IChunkSource2[] { new ByteSignature(new byte[] { 0x47, 0x49, 0x46, 0x38, 0x37, 0x61 }), new ByteSignature(new byte[] { 0x47, 0x49, 0x46, 0x38, 0x39, 0x61 }) });
		MagicPair = new ByteSignature(new byte[] { 18, 52 });
		PnmVariants = new CompositeComponent(new IChunkSource2[] { new ByteSignature(new byte[] { 80, 49 }), new ByteSignature(new byte[] { 80, 50 }), new ByteSignature(new byte[] { 80, 51 }), new ByteSignature(new byte[] { 80, 52 }), new ByteSignature(new byte[] { 80, 53 }), new ByteSignature(new byte[] { 80, 54 }) });
		Psd = new ByteSignature(new byte[] { 0x38, 0x42, 0x50, 0x53 });
		// The single part skips the first 4 bytes and compares 6, so 10 bytes are read in total.
		ThreeGpFtyp = new OffsetSignature(new KeyValuePair<int, byte[]>(4, new byte[] { 0x66, 0x74, 0x79, 0x70, 0x33, 0x67 }));
		RiffHeader = new KeyValuePair<int, byte[]>(0, new byte[] { 0x52, 0x49, 0x46, 0x46 });
		Int32One = new ByteSignature(new byte[] { 0, 0, 00, 01 });
		// Traced through TryAppend, the shared header is compared at positions 0 to 3. The
		// position then moves to 4 and adds the gap of 4, so the eight bytes are compared at 8 to
		// 15 and ChunkCount is 0+4+4+8 = 16.
		Avi = new OffsetSignature(RiffHeader, new KeyValuePair<int, byte[]>(4, new byte[] { 0x41, 0x56, 0x49, 0x20, 0x4C, 0x49, 0x53, 0x54 }));
		FtypBox = new OffsetSignature(new KeyValuePair<int, byte[]>(4, new byte[] { 0x66, 0x74, 0x79, 0x70 }));
		IsoMp4Brands = new CompositeComponent(new IChunkSource2[] { new OffsetSignature(new KeyValuePair<int, byte[]>(4, new byte[] { 0x66, 0x74, 0x79, 0x70, 0x6D, 0x70, 0x34, 0x32 })), new OffsetSignature(new KeyValuePair<int, byte[]>(4, new byte[] { 0x66, 0x74, 0x79, 0x70, 0x4D, 0x34, 0x56, 0x20 })) });
		QuickTime = new CompositeComponent(new IChunkSource2[] { new OffsetSignature(new KeyValuePair<int, byte[]>(4, new byte[] { 0x66, 0x74, 0x79, 0x70, 0x71, 0x74, 0x20, 0x20 })), new OffsetSignature(new KeyValuePair<int, byte[]>(4, new byte[] { 0x6D, 0x6F, 0x6F, 0x76 })) });
		Ogg = new ByteSignature(new byte[] { 0x4F, 0x67, 0x67, 0x53, 0, 0x02, 0, 0, 0, 0, 0, 0, 0, 0 });
		Ebml = new ByteSignature(new byte[] { 26, 69, 223, 163 });
		AsfHeader = new ByteSignature(new byte[] { 0x30, 38, 0xB2, 0x75, 0x8E, 0x66, 0xCF, 0x11, 0xA6, 0xD9, 0, 0xAA, 0, 0x62, 0xCE, 0x6C });
		Iff8svx = new OffsetSignature(new KeyValuePair<int, byte[]>(0, new byte[] { 70, 79, 82, 77 }), new KeyValuePair<int, byte[]>(4, new byte[] { 0x38, 0x53, 0x56, 0x58 }));
		Aac = new CompositeComponent(new IChunkSource2[] { new ByteSignature(new byte[] { 0xff, 0xf1 }), new ByteSignature(new byte[] { 0xff, 0xf9 }) });
		Aiff = new OffsetSignature(new KeyValuePair<int, byte[]>(0, new byte[] { 0x46, 0x4F, 0x52, 0x4D }), new KeyValuePair<int, byte[]>(4, new byte[] { 0x41, 0x49, 0x46, 0x43 }));
		AiffVariants = new CompositeComponent(new IChunkSource2[] {
			new OffsetSignature(new KeyValuePair<int, byte[]>(0, new byte[] { 0x46, 0x4F, 0x52, 0x4D }), new KeyValuePair<int, byte[]>(4, new byte[] { 0x41, 0x49, 0x46, 0x46 })), Aiff
		});
		AmrHeader = new ByteSignature(new byte[] { 0x23, 0x21, 0x41, 0x4D, 0x52 });
		AuSound = new CompositeComponent(new IChunkSource2[] { new ByteSignature(new byte[] { 46, 115, 110, 100 }), new ByteSignature(new byte[] { 100, 110, 115, 46 }) });
		CddaFormat = new OffsetSignature(RiffHeader, new KeyValuePair<int, byte[]>(4, new byte[] { 0x43, 0x44, 0x44, 0x41, 0x66, 0x6D, 0x74, 0x20 }));
		DssHeader = new ByteSignature(new byte[] { 0x02, 0x64, 0x73, 0x73 });
		MsVoice = new ByteSignature(new byte[] { 0x4D, 0x53, 0x5F, 0x56, 0x4F, 0x49, 0x43, 0x45 });
		Flac = new ByteSignature(new byte[] { 0x66, 0x4C, 0x61, 0x43 });
		M4aFtyp = new OffsetSignature(new KeyValuePair<int, byte[]>(4, new byte[] { 0x66, 0x74, 0x79, 0x70, 0x4D, 0x34, 0x41, 0x20 }));
		MidiHeader = new ByteSignature(new byte[] { 0x4D, 0x54, 0x68, 0x64 });
		MmmdHeader = new ByteSignature(new byte[] { 0x4D, 0x4D, 0x4D, 0x44, 0, 0 });
		Mp3Frames = new CompositeComponent(new IChunkSource2[] { new ByteSignature(new byte[] { 0xff, 0xf2 }), new ByteSignature(new byte[] { 0xff, 0xf3 }), new ByteSignature(new byte[] { 0xff, 0xfb }), new ByteSignature(new byte[] { 0x49, 0x44, 0x33 }) });
		Qcelp = new OffsetSignature(RiffHeader, new KeyValuePair<int, byte[]>(4, new byte[] {
			0x51, 0x4C, 0x43, 0x4D, 0x66, 0x6D, 0x74, 0x20
		}));
		RealMediaVariants = new CompositeComponent(new IChunkSource2[] { new ByteSignature(new byte[] { 0x2e, 0x52, 0x4D, 0x46, 0, 00, 0, 0x12, 0 }), new ByteSignature(new byte[] { 46, 114, 97, 253, 00 }) });
		// These four bytes are the same as the first four of the first RealMediaVariants entry, so
		// any data matching that entry also matches this one.
		RealMediaMagic = new ByteSignature(new byte[] { 0x2e, 0x52, 0x4D, 0x46 });
		RmidData = new OffsetSignature(RiffHeader, new KeyValuePair<int, byte[]>(4, new byte[] { 0x52, 0x4D, 0x49, 0x44, 0x64, 0x61, 0x74, 0x61 }));
		WaveFormat = new OffsetSignature(RiffHeader, new KeyValuePair<int, byte[]>(4, new byte[] { 0x57, 0x41, 0x56, 0x45, 0x66, 0x6D, 0x74, 0x20 }));
		WebP = new OffsetSignature(RiffHeader, new KeyValuePair<int, byte[]>(4, new byte[] { 0x57, 0x45, 0x42, 0x50 }));
		Cdr = new OffsetSignature(RiffHeader, new KeyValuePair<int, byte[]>(4, new byte[] { 0x43, 0x44, 0x52 }));
		Cmx = new OffsetSignature(RiffHeader, new KeyValuePair<int, byte[]>(4, new byte[] { 0x43, 0x4D, 0x58 }));
		// The gap of 2 comes before the first pattern, so bytes 0 and 1 are ignored, bytes 2 to 4
		// are compared and ChunkCount is 5.
		OffsetMarker = new OffsetSignature(new KeyValuePair<int, byte[]>(2, new byte[] { 211, 168, 168 }));
		DwgVersionTag = new ByteSignature(new byte[] { 0x41, 0x43, 0x31, 0x30 });
		MakerVectorXml = new ByteSignature(new byte[] { 60, 77, 97, 107, 101, 114, 86, 101, 99, 116, 111, 114 });
		Hgb = new ByteSignature(new byte[] { 0x48, 0x47, 0x42 });
		PsdMagic = new ByteSignature(new byte[] { 0x38, 0x42, 0x50, 0x53 });
		PaintShopPro = new ByteSignature(new byte[] { 0x50, 0x61, 0x69, 0x6e, 0x74, 0x20, 0x53, 0x68, 0x6F, 0x70, 0x20, 0x50, 0x72, 0x6F });
		Smk = new ByteSignature(new byte[] { 0x53, 0x4D, 0x02, 0x01 });
		AutoShadeRender = new ByteSignature(new byte[] { 0x41, 0x75, 0x74, 0x6F, 0x53, 0x68, 0x61, 0x64, 0x65, 0x20, 0x52, 0x65, 0x6E, 0x64, 0x65, 0x72 });
		OleCompound = new ByteSignature(new byte[] { 0xd0, 0xcf, 0x11, 0xe0, 0xa1, 0xb1, 0x1a, 0xe1 });
		WordPerfect = new ByteSignature(new byte[] { 0xff, 0x57, 0x50, 0x43 });
		ShellLink = new ByteSignature(new byte[] { 0x4c, 0x00, 0x00, 0x00, 0x01, 0x14, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0xC0, 0x00, 00, 00, 00, 00, 00, 0x46 });
	}
}

/// <summary>
/// Matches data whose first bytes equal one fixed array. The constructor keeps the array it is
/// given and does not copy it.
/// </summary>
public class ByteSignature : IChunkSource2 {
	private readonly byte[] signature;

	/// <summary>
	/// Returns a copy of the signature inside a one-element array so callers cannot change the
	/// stored bytes. The result is null only when the instance was built with a null array.
	/// </summary>
	public IReadOnlyCollection<byte[]> Chunks() {
		if (signature == null) {
			return null;
		}
		return new[] { signature.Clone() as byte[] };
	}

	public ByteSignature(params byte[] bytes) {
		signature = bytes;
	}

	public int ChunkCount() {
		return signature.Length;
	}

	/// <summary>
	/// Data longer than the signature still matches when it starts with the signature, since only
	/// the first signature.Length bytes are compared. A MemCmp result of zero counts as a match.
	/// </summary>
	public bool TryAppend(byte[] data) {
		if (data.Length < ChunkCount()) {
			return false;
		}
		return ByteArrayHelper.MemCmp(data, signature, (long)signature.Length) == 0;
	}

	public override string ToString() {
		// Joins the signature bytes, each formatted with a string obtained from
		// ProfileHolder.DecodeString, using a separator obtained the same way.
		return string.Join(ProfileHolder.DecodeString("", 6), signature.Select(value => value.ToString(ProfileHolder.DecodeString("", 17))));
	}
}

/// <summary>
/// Matches a sequence of patterns in which each offset is a gap counted from the end of the
/// previous pattern, not an absolute position in the data.
/// </summary>
public class OffsetSignature : IChunkSource2 {
	private readonly int count;
	private readonly int[] offsets;
	private readonly List<byte[]> patterns;

	/// <summary>
	/// Only a signature whose first part starts at offset 0 has a fixed prefix, so only that first
	/// pattern is returned, as a copy. Otherwise, or with no parts, the result is an empty array
	/// rather than null.
	/// </summary>
	public IReadOnlyCollection<byte[]> Chunks() {
		if (count > 0 && offsets[0] == 0) {
			return new[] { patterns[0].Clone() as byte[] };
		}
		return new byte[0][];
	}

	/// <summary>
	/// Keeps offsets and patterns in parallel, in the order given. Each pattern is cloned, so later
	/// changes to the caller's arrays do not alter the signature. With no parts, count is 0,
	/// ChunkCount is 0 and TryAppend accepts any data.
	/// </summary>
	public OffsetSignature(params KeyValuePair<int, byte[]>[] parts) {
		count = parts.Length;
		offsets = new int[count];
		patterns = new List<byte[]>(count);
		int index = 0;
		while (true) {
			if (index >= count) { break; }
			offsets[index] = parts[index].Key;
			patterns.Add(parts[index].Value.Clone() as byte[]);
			index++;
		}
	}

	public bool TryAppend(byte[] data) {
		if (data.Length < ChunkCount()) {
			return false;
		}
		int position = 0;
		for (int index = 0; index < count; index++) {
			// Adds the gap before this part to the running position. For offsets 0 and 4 with
			// pattern lengths 4 and 8, the parts are compared at 0 and 8.
			position += offsets[index];
			if (ByteArrayHelper.MemCmp(data, position, patterns[index], 0, patterns[index].Length) != 0) {
				return false;
			}
			// Moves past the bytes just compared, so the next part's offset is measured from here.
			position += patterns[index].Length;
		}
		return true;
	}

	/// <summary>
	/// Gives the position just past the last compared byte. Because TryAppend checks the data
	/// length against it first, every comparison stays inside the data when the offsets are
	/// non-negative.
	/// </summary>
	public int ChunkCount() {
		return (offsets.Sum() + patterns.Sum(pattern => pattern.Length));
	}

	/// <summary>
	/// Writes one line per part: the offset formatted with a string obtained from
	/// ProfileHolder.DecodeString, followed by the pattern bytes formatted and joined with strings
	/// obtained the same way.
	/// </summary>
	public override string ToString() {
		StringBuilder builder = new StringBuilder();
		for (int index = 0; index < count; index++) {
			builder.Append(string.Format(ProfileHolder.DecodeString("", 8), offsets[index]))
				.Append(string.Join(ProfileHolder.DecodeString("", 8), patterns[index].Select(value => value.ToString(ProfileHolder.DecodeString("", 11)))))
				.AppendLine();
		}
		return builder.ToString();
	}
}
