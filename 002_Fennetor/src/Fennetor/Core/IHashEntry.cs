/*
 * Exposes one item's MD5, SHA-1 and SHA-256 hashes as strings.
 */
namespace Fennetor.Core
{
    public interface IHashEntry
    {
        string Md5 { get; }

        string Sha1 { get; }

        string Sha256 { get; }
    }
}
