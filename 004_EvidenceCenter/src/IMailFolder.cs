using System.Collections.Generic;
using EvidenceCenter.Base;

/// <summary>
/// Mail folder in a tree, inside a mail profile.
/// </summary>
public interface IMailFolder : IMailClientProvider, IKeyAbstraction
{
	string Address { get; }
	IMailProfile MailProfile { get; }
	int Index { get; }
	IMailFolder Parent { get; }
	IReadOnlyCollection<IMailFolder> Children { get; }
	/// <summary>
	/// Counts of messages and subfolders in this folder.
	/// </summary>
	int MessageCount { get; }
	int FolderCount { get; }
}
