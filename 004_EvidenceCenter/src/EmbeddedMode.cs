/*
 * Keeps embedded mode in a static field. InitializeMode forces it on; otherwise the first
 * IsEmbedded call settles it from a command-line parameter.
 */
using Fennetor.Core.Helpers;
public static class EmbeddedMode
{
	public const string EmbeddedSwitch = "--embedded";

	private static EmbeddedKind mode;

	public static void InitializeMode()
	{
		mode = EmbeddedKind.Embedded;
	}

	public static bool IsEmbedded()
	{
		int index = 12;
		// Default means unresolved, and later calls reuse the cached result.
		if (mode == EmbeddedKind.Default)
		{
			if (CommandLineHelper.HasParameter(ProfileHolder.DecodeString("", index)))
			{
				mode = EmbeddedKind.Embedded;
			}
			else
			{
				mode = EmbeddedKind.Alternate;
			}
		}
		return mode == EmbeddedKind.Embedded;
	}

	private enum EmbeddedKind
	{
		Default,
		Alternate,
		Embedded
	}
}
