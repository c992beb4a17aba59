using System;
using System.Collections.Generic;

internal sealed partial class JumpListSearchProfile
{
	/// <summary>
	/// The name ends a jump list file's name must have: both heuristics look at these.
	/// </summary>
	private static readonly string[] FileName = { AutomaticDestinationsSuffix, CustomDestinationsSuffix };

	static JumpListSearchProfile()
	{
		// A custom destinations file ends with the footer 0xBABFFBAB (little-endian); a shorter
		// stream can't hold it.
		TrailerSignature = new byte[] { 0xAB, 0xFB, 0xBF, 0xBA };
		MinStreamLength = TrailerSignature.Length;

		// Application identifiers (the CRC-64 of the application's path or AppUserModelID that
		// names the destination list file) of Windows' own programs, browsers and Office.
		AppIdTableA = Table(
			"1b4dd67f29cb1962", "Windows Explorer",
			"f01b4d95cf55d32a", "Windows Explorer",
			"7e4dca80246863e3", "Control Panel",
			"9b9cdc69c1c24e2b", "Notepad (64-bit)");
		AppIdTableB = Table(
			"5d696d521de238c3", "Google Chrome",
			"28c8b86deab549a1", "Internet Explorer");
		AppIdTableC = Table(
			"a7bd71699cd38d1c", "Microsoft Word 2010",
			"9839aec31243a928", "Microsoft Excel 2010");
		AppIdTableD = Table();
		AppIdTableE = Table();
		AppIdTableF = Table();
		AppIdTableG = Table();
		AppIdTableH = Table();
		AppIdTableI = Table();
		AppIdTableJ = Table();
		AppIdTableK = Table();
	}

	private static IReadOnlyDictionary<string, string> Table(params string[] idsAndNames)
	{
		var table = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < idsAndNames.Length; i += 2)
		{
			table[idsAndNames[i]] = idsAndNames[i + 1];
		}
		return table;
	}
}
