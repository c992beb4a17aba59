namespace EvidenceCenter.CarverEngine.Analyzers
{
	/// <summary>
	/// Whether the hex editor's next/previous search looks for the text or for the hex bytes.
	/// </summary>
	public enum FindType
	{
		Text,
		Hex
	}
}
