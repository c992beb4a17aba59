/*
 * Contract for an export destination: it gives the output directory, opens and writes streams,
 * makes unique or resolved file names, and saves database files, images and styles, returning a
 * string for each save; it is disposable.
 */
using System;
using System.Drawing;
using System.IO;
using EvidenceCenter.Base;
using EvidenceCenter.PersistentOptions.Export;

public interface IExportStorage : IDisposable
{
	string OutputDirectory();

	Stream OpenStream(string path);

	void WriteStream(Stream stream, string path, DateTime timestamp);

	string GetUniqueName(string name);

	string ResolveFileName(string name);

	string SaveDbFile(string folder, string name, IDbFile file);

	string SaveImage(string folder, string name, Image image);

	string SaveStyles(StyleOptions options, string folder);
}
