using System;
using System.IO;

/// <summary>
/// Reads files that ship with the program (report templates); a relative path is taken from the
/// program's folder.
/// </summary>
internal static class ReportFiles
{
	/// <summary>
	/// Opens <paramref name="path"/> for reading and hands the stream to <paramref name="read"/>;
	/// the stream is closed afterwards.
	/// </summary>
	public static void Read(string path, Action<Stream> read)
	{
		if (!Path.IsPathRooted(path))
		{
			path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
		}
		using (Stream stream = File.OpenRead(path))
		{
			read(stream);
		}
	}
}
