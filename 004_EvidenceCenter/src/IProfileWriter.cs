/*
 * Disposable writer that stores database files and profiles.
 */
using System;
using EvidenceCenter.Base;

public interface IProfileWriter : IDisposable
{
	void WriteDbFile(IDbFile dbFile);
	void WriteProfile(IProfile profile);
}
