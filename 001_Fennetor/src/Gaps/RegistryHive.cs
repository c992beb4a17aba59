using Fennetor.IO;

/// <summary>
/// A Windows registry hive file: it opens with a 4096-byte base block whose first four bytes are
/// "regf".
/// </summary>
internal sealed class RegistryHive
{
    private const int BaseBlockSize = 4096;

    private static readonly byte[] Signature = { (byte)'r', (byte)'e', (byte)'g', (byte)'f' };

    public static bool IsHiveFileInfo(FileInfo file)
    {
        if (file == null || !file.Exists || file.Length < BaseBlockSize)
        {
            return false;
        }
        using (FileStream stream = file.OpenRead())
        {
            if (stream == null)
            {
                return false;
            }
            byte[] head = new byte[Signature.Length];
            if (stream.Read(head, 0, head.Length) != head.Length)
            {
                return false;
            }
            for (int i = 0; i < head.Length; i++)
            {
                if (head[i] != Signature[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
