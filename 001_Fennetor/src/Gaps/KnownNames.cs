/// <summary>
/// Names the analyzers give files they look for.
/// </summary>
internal static class KnownNames
{
	internal static class File
	{
		/// <summary>
		/// The stream of an automatic destinations file that lists its entries, as a file of
		/// its own once taken out of the compound file.
		/// </summary>
		public const string AUTOMATIC_DESTINATION_LIST_PERCEIVED_NAME = "DestList";
	}
}
