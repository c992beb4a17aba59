/*
 * Lists audio file extensions in lowercase with no leading dot, both as named constants and as one
 * read-only list. SupportedExtensions repeats the same 47 values in the same alphabetical order as
 * the constants, so adding or removing an extension means editing both places. The entries have no
 * dot and no capitals, so a value such as ".MP3" must lose its dot and be lowercased before it
 * equals an entry.
 */
using System.Collections.Generic;

public static class AudioFileExtensions
{
	/// <summary>
	/// These are compile-time constants, so other assemblies that reference them embed the string
	/// itself and must be rebuilt to see a change.
	/// </summary>
	public const string Extension3gp = "3gp";

	public const string Extension8svx = "8svx";

	public const string ExtensionAa = "aa";

	public const string ExtensionAac = "aac";

	public const string ExtensionAax = "aax";

	public const string ExtensionAct = "act";

	public const string ExtensionAifc = "aifc";

	public const string ExtensionAiff = "aiff";

	public const string ExtensionAmr = "amr";

	public const string ExtensionApe = "ape";

	public const string ExtensionAu = "au";

	public const string ExtensionAwb = "awb";

	public const string ExtensionCda = "cda";

	public const string ExtensionDct = "dct";

	public const string ExtensionDss = "dss";

	public const string ExtensionDvf = "dvf";

	public const string ExtensionFlac = "flac";

	public const string ExtensionGsm = "gsm";

	public const string ExtensionIklax = "iklax";

	public const string ExtensionIvs = "ivs";

	public const string ExtensionM4a = "m4a";

	public const string ExtensionM4b = "m4b";

	public const string ExtensionM4p = "m4p";

	public const string ExtensionMid = "mid";

	public const string ExtensionMidi = "midi";

	public const string ExtensionMmf = "mmf";

	public const string ExtensionMogg = "mogg";

	public const string ExtensionMp3 = "mp3";

	public const string ExtensionMpc = "mpc";

	public const string ExtensionMsv = "msv";

	public const string ExtensionOga = "oga";

	public const string ExtensionOgg = "ogg";

	public const string ExtensionOpus = "opus";

	public const string ExtensionQcp = "qcp";

	public const string ExtensionRa = "ra";

	public const string ExtensionRaw = "raw";

	public const string ExtensionRm = "rm";

	public const string ExtensionRmi = "rmi";

	public const string ExtensionSln = "sln";

	public const string ExtensionSpx = "spx";

	public const string ExtensionTta = "tta";

	public const string ExtensionVox = "vox";

	public const string ExtensionWav = "wav";

	public const string ExtensionWebm = "webm";

	public const string ExtensionWma = "wma";

	public const string ExtensionWmv = "wmv";

	public const string ExtensionWv = "wv";

	/// <summary>
	/// The array is built once when the class is first used and is exposed only as IReadOnlyList,
	/// so callers cannot change it through this type. A membership check scans the entries in
	/// order, up to all 47.
	/// </summary>
	public static readonly IReadOnlyList<string> SupportedExtensions = new string[]
	{
		"3gp", "8svx", "aa", "aac", "aax", "act", "aifc", "aiff", "amr", "ape",
		"au", "awb", "cda", "dct", "dss", "dvf", "flac", "gsm", "iklax", "ivs",
		"m4a", "m4b", "m4p", "mid", "midi", "mmf", "mogg", "mp3", "mpc", "msv",
		"oga", "ogg", "opus", "qcp", "ra", "raw", "rm", "rmi", "sln", "spx",
		"tta", "vox", "wav", "webm", "wma", "wmv", "wv"
	};
}
