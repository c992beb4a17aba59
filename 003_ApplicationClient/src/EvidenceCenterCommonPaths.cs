using Fennetor.Core.License.Impl;

public static class EvidenceCenterCommonPaths
{
	/// <summary>
	/// The Logs folder under the application folder (the portable folder when one is set).
	/// </summary>
	public static string ApplicationLogFolder
	{
		get { return System.IO.Path.Combine(Fennetor.Core.License.Impl.PathHelper.ApplicationFolder, "Logs"); }
	}
}
