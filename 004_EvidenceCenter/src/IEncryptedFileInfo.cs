/*
 * Protection details for one file: document kind, path, whether it is protected, how hard
 * unprotecting is, plus a message and lists of hints and passwords.
 */
using System.Collections.Generic;
using EvidenceCenter.Analyzers.Files.Encrypted;

public interface IEncryptedFileInfo
{
	DocumentKind Kind { get; }
	string Path { get; }
	bool IsProtected { get; }
	UnprotectionComplexity Complexity { get; }
	string Message { get; }
	IList<string> Hints { get; }
	IList<string> Passwords { get; }
}
