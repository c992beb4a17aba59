/*
 * Checks whether a path, FileInfo or stream begins with the bytes in SqliteHeader. The path and
 * FileInfo overloads open a read stream and hand it to the stream overload, which does the
 * comparison. Each check runs inside SafeInvoker.GetWithLogger, with AppServices.SecondaryStore as
 * the logger and false as the fallback result.
 */
using Fennetor.Core.Logging;
using Fennetor.IO;

public static class SqliteHeaderCheck {
    public static readonly byte[] SqliteHeader = new byte[] {83, 81, 76, 105, 116, 101, 32, 102, 111, 114, 109, 97, 116, 32, 51, 0};

    public static bool IsSqliteFile(string path) {
        return SafeInvoker.GetWithLogger<bool>((IBasicLogger)AppServices.SecondaryStore, () => {
            // FileShare.ReadWrite lets the check open a file that another handle holds open for
            // writing.
            using (var stream = FileStreamModel.Create(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
                return stream != null && IsSqliteFile((System.IO.Stream)stream);
            }
        }, false, null, null);
    }

    public static bool IsSqliteFile(FileInfo file) {
        return SafeInvoker.GetWithLogger<bool>((IBasicLogger)AppServices.SecondaryStore, () => {
            if (!((System.IO.FileSystemInfo)file).Exists) {
                return false;
            }
            using (var stream = file.OpenRead()) {
                return stream != null && IsSqliteFile((System.IO.Stream)stream);
            }
        }, false, null, null);
    }

    public static bool IsSqliteFile(System.IO.Stream source) {
        if (source == null) {
            return false;
        }
        return SafeInvoker.GetWithLogger<bool>((IBasicLogger)AppServices.SecondaryStore, () => {
            byte[] buffer = new byte[SqliteHeader.Length];
            // Only one Read is made, so a file shorter than the header, or a short read, gives
            // false. Reading moves the stream position past the bytes read.
            if (source.Read(buffer, 0, buffer.Length) != buffer.Length) {
                return false;
            }
            return ByteArrayHelper.MemCmp(SqliteHeader, buffer, (long)buffer.Length) == 0;
        }, false, null, null);
    }
}
