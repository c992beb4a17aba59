/*
 * Disposable export target that takes a logger through Initialize, creates files, writes streams
 * or texts paired with artifact records, reads sizes and text back, and exports its data.
 */
using System;
using System.Collections.Generic;
using Fennetor.Core.Logging;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Db;

public interface IExportWriter : IDisposable
{
	void Initialize(IBasicLogger logger);
	bool TryAdvance(long position);
	Fennetor.IO.FileInfo CreateFile(long id, string name, IDbFile dbFile);
	string ReadText(long id, int length);
	/// <summary>
	/// Stream writes default to not overwriting, while WriteTexts must always be told explicitly.
	/// </summary>
	void WriteStreams(IReadOnlyCollection<Tuple<ArtifactRecord, System.IO.Stream>> items, bool overwrite = false);
	void WriteStream(Tuple<ArtifactRecord, System.IO.Stream> item, bool overwrite = false);
	void WriteTexts(IReadOnlyCollection<Tuple<ArtifactRecord, string>> items, bool overwrite);
	long ReadSize(string name, out int count);
	void Delete(string name);
	CaseDataManagerSerializable ExportData();
	bool Exists(string name);
}
