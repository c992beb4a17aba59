/*
 * Base for mail profile searchers. The file-system source hands each matched file to LoadProfile,
 * which builds a MailProfile from the subclass's client type, this searcher and the file's full
 * path.
 */
using Fennetor.Core;
using Fennetor.IO;

using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;


internal abstract class MailProfileSearcherBase : FileSystemProfileSource<MailProfile>, IMailProfileSearch, IProfileEnumerable<MailProfile>, IProfileSearchStrategy, IProgressHolder, ITaskHolder, IProfileSearcher, IProfileTypeInfo
{
    public abstract MailClientType GetMailClientType();


    /// <summary>
    /// Returning null, as this default does, makes LoadProfile fall back to the file name, for
    /// example mail.db.
    /// </summary>
    protected virtual string GetDisplayName(FileInfo file, DirectoryInfo directory) => default(string);


    protected sealed override MailProfile LoadProfile(IVolume context, FileInfo file, DirectoryInfo directory) => new MailProfile(
        GetMailClientType(), this, file.FullName, GetDisplayName(file, directory) ?? file.Name);
}
