/*
 * Mail folder node with address, profile, index, parent and children, and counts of messages and
 * subfolders.
 */
using System.Collections.Generic;
using EvidenceCenter.Base;

public interface IMailFolder : IMailClientProvider, IKeyAbstraction
{
	string Address();
	IMailProfile MailProfile();
	int Index();
	IMailFolder Parent();
	IReadOnlyCollection<IMailFolder> Children();
	int MessageCount();
	int FolderCount();
}
