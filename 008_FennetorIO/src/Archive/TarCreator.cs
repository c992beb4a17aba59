using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Fennetor.Core.Logging;
using Fennetor.IO.ExplicitPath;
using Fennetor.IO.Handles;
using ICSharpCode.SharpZipLib.Tar;
using EvidenceCenter.Base.Time;

namespace Fennetor.IO.Archive
{
    using Stream = System.IO.Stream;
    using FileSystemInfo = System.IO.FileSystemInfo;

    public class TarCreator : IRawDataAvailableTrigger, IDisposable
    {
        public event RawDataAvailableHandler DataAvailable;

        public const int DefaultCopyBufferSize = 81920;

        public TarCreator(Stream outputStream, IBasicLogger logger, bool ignorePathCase = true)
        {
            m_TarOutputStream = new TarOutputStream(
                outputStream,
                Encoding.UTF8);
            m_Logger = logger;
            var stringComparer = ignorePathCase
                                     ? StringComparer.OrdinalIgnoreCase
                                     : StringComparer.Ordinal;
            m_AddedFolders = new HashSet<String>(stringComparer);
        }

        public bool TryAddFile(
            System.IO.FileInfo file,
            CancellationToken cancellationToken,
            int bufferSize = DefaultCopyBufferSize)
        {
            return TryAddFileAsync(
                    file,
                    cancellationToken,
                    bufferSize)
                .GetAwaiter()
                .GetResult();
        }

        public Task<bool> TryAddFileAsync(
            System.IO.FileInfo file,
            CancellationToken cancellationToken,
            int bufferSize = DefaultCopyBufferSize)
            => TryAddFileAsync(
                file,
                cancellationToken,
                file.FullName,
                bufferSize);

        public bool TryAddFile(
            System.IO.FileInfo file,
            CancellationToken cancellationToken,
            String filePathInArchive,
            int bufferSize = DefaultCopyBufferSize)
        {
            return TryAddFileAsync(
                    file,
                    cancellationToken,
                    filePathInArchive,
                    bufferSize)
                .GetAwaiter()
                .GetResult();
        }

        public async Task<bool> TryAddFileAsync(
            System.IO.FileInfo file,
            CancellationToken cancellationToken,
            String filePathInArchive,
            int bufferSize = DefaultCopyBufferSize)
        {
            if (EnumExtensions.HasFlag(file.Attributes, FileAttributes.Directory))
            {
                m_Logger.Trace(
                    "'{0}' is folder so it is excluded",
                    file.FullName);
                return false;
            }

            return await TryAddFileAsync(
                    file,
                    cancellationToken,
                    fileInfo => fileInfo.OpenRead(),
                    (fileInfo, @in, size) => CreateEntry(fileInfo, @in, size),
                    filePathInArchive,
                    bufferSize)
                .ConfigureAwait(false);
        }

        public bool TryAddFile(
            FileInfo file,
            CancellationToken cancellationToken,
            int bufferSize = DefaultCopyBufferSize)
        {
            return TryAddFileAsync(
                    file,
                    cancellationToken,
                    bufferSize)
                .GetAwaiter()
                .GetResult();
        }

        public Task<bool> TryAddFileAsync(
            FileInfo file,
            CancellationToken cancellationToken,
            int bufferSize = DefaultCopyBufferSize)
            => TryAddFileAsync(
                file,
                cancellationToken,
                file.FullName,
                bufferSize);

        public bool TryAddFile(
            FileInfo file,
            CancellationToken cancellationToken,
            String filePathInArchive,
            int bufferSize = DefaultCopyBufferSize)
        {
            return TryAddFileAsync(
                    file,
                    cancellationToken,
                    filePathInArchive,
                    bufferSize)
                .GetAwaiter()
                .GetResult();
        }

        public Task<bool> TryAddFileAsync(
            FileInfo file,
            CancellationToken cancellationToken,
            String filePathInArchive,
            int bufferSize = DefaultCopyBufferSize)
            => TryAddFileAsync(
                file,
                cancellationToken,
                fileInfo => fileInfo.OpenRead(),
                (fileInfo, @in, size) => CreateEntry(fileInfo, @in, size),
                filePathInArchive,
                bufferSize);

        public bool TryAddFile(
            IByteProvider source,
            CancellationToken cancellationToken,
            String filePathInArchive,
            int bufferSize = DefaultCopyBufferSize)
        {
            return TryAddFileAsync(
                    source,
                    cancellationToken,
                    filePathInArchive,
                    bufferSize)
                .GetAwaiter()
                .GetResult();
        }

        public async Task<Boolean> TryAddFileAsync(
            IByteProvider source,
            CancellationToken cancellationToken,
            String filePathInArchive,
            int bufferSize = DefaultCopyBufferSize)
        {
            filePathInArchive = filePathInArchive.NormalizeAlternatePath();

            // The set holds file and folder names alike, so a path already used by either is
            // skipped; returning true reports that the path is present in the archive, not that
            // bytes were copied now.
            if (!m_AddedFolders.Add(filePathInArchive))
            {
                return true;
            }

            const FileInfo fileInfo = null;
            var src = filePathInArchive;

            long length;
            // A zero or negative length from the source is written as size 0 in the header, so any
            // bytes the source still yields would exceed the declared size.
            if (source.Length <= 0)
            {
                const long passLen = 0;
                length = passLen;
            }
            else
            {
                length = source.Length;
            }

            var tarEntry = CreateEntry(fileInfo, src, length);
            m_TarOutputStream.PutNextEntry(tarEntry);
            try
            {
                var buffer = new byte[bufferSize];
                int actualSize;
                long written = 0;
                // Cancellation is checked only after a chunk has been read, so that chunk is not
                // written and the rest of the entry is filled with zeros up to its header's size.
                while ((actualSize = source.Read(buffer, buffer.Length)) > 0)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        PadEntry(length - written, bufferSize);
                        return false;
                    }

                    await m_TarOutputStream.WriteAsync(
                            buffer,
                            0,
                            actualSize,
                            cancellationToken)
                        .ConfigureAwait(false);
                    written += actualSize;
                }

                return true;
            }
            finally
            {
                // CloseEntry runs on every exit, including cancellation, so the next PutNextEntry
                // always starts after a closed entry.
                m_TarOutputStream.CloseEntry();
                m_TarOutputStream.Flush();
            }
        }

        // Writes zeros for the bytes an entry still lacks, so that CloseEntry finds the size its
        // header declares and the next entry starts where a reader looks for it.
        void PadEntry(long missing, int bufferSize)
        {
            var zeros = new byte[bufferSize];
            for (; missing > 0; missing -= bufferSize)
            {
                m_TarOutputStream.Write(zeros, 0, (int)Math.Min(missing, bufferSize));
            }
        }

        public void AddFolder(String folderInArchive)
        {
            folderInArchive = folderInArchive.NormalizeAlternatePath();
            if (!m_AddedFolders.Add(folderInArchive))
            {
                return;
            }

            var item = TarEntry.CreateTarEntry(folderInArchive);
            m_TarOutputStream.PutNextEntry(item);
        }

        static TarEntry CreateEntry(
            FileInfo first,
            String second,
            long third)
        {
            // CommonFileInfo goes through the FileSystemInfo overload so that its header is filled
            // from the path on disk rather than from the fields alone.
            if (first is CommonFileInfo)
            {
                return CreateEntry(
                    (FileSystemInfo) first,
                    second,
                    third);
            }

            var returnValue = TarEntry.CreateTarEntry(second.GetFilePathWithoutVolumePrefix());
            returnValue.Size = third;
            if (first != null)
            {
                var lastModTime = first.LastWriteTimeUtc;
                // Timestamps before TimeFormatHelper.OriginLocal are not copied, and the entry
                // keeps the time TarEntry.CreateTarEntry set.
                if (lastModTime >= TimeFormatHelper.OriginLocal)
                {
                    returnValue.ModTime = lastModTime;
                }
            }

            return returnValue;
        }

        static TarEntry CreateEntry(
            FileSystemInfo first,
            String second,
            long third)
        {
            var tarHeader = new TarHeader();
            var tarEntry = new TarEntry(tarHeader);
            try
            {
                // GetFileTarHeader reads the file at FullName; its name and size are then
                // overwritten below, so only the remaining header fields such as the time come
                // from disk.
                tarEntry.GetFileTarHeader(
                    tarHeader,
                    first.FullName);
            }
            catch (ArgumentOutOfRangeException)
            {
                // ArgumentOutOfRangeException is taken as a file time that cannot be put into the
                // header, so the lowest accepted time is used instead.
                tarHeader.ModTime = TimeFormatHelper.OriginLocal;
            }
            catch (FileNotFoundException)
            {
                // When the file is not found at FullName, the time comes from the FileSystemInfo
                // object, still only if it is not earlier than the origin.
                var lastModTime = first.LastWriteTimeUtc;
                if (lastModTime >= TimeFormatHelper.OriginLocal)
                {
                    tarHeader.ModTime = lastModTime;
                }
            }

            // Name and size are set after the header is read so that the archive path and the
            // length measured by the caller win over the values from disk.
            tarEntry.Name = second.GetFilePathWithoutVolumePrefix();
            tarEntry.Size = third;
            return tarEntry;
        }

        async Task<bool> TryAddFileAsync<T>(
            T sourceEntry,
            CancellationToken cancellationToken,
            Func<T, Stream> inputStreamBuilder,
            Func<T, String, long, TarEntry> tarEntryBuilder,
            String tarEntryName,
            int bufferSize = DefaultCopyBufferSize)
            where T : FileSystemInfo
        {
            // The name is normalized only after the source is known to exist, so a missing file is
            // logged and rejected before its path is marked as added.
            if (sourceEntry.Exists)
            {
                tarEntryName = tarEntryName.NormalizeAlternatePath();
            }
            else
            {
                m_Logger.LogError(
                    "File '{0}' does not exist",
                    sourceEntry.FullName);
                return false;
            }

            // The path is recorded before the copy is tried, so a failed copy still blocks any
            // later attempt under the same path.
            if (!m_AddedFolders.Add(tarEntryName))
            {
                return true;
            }

            try
            {
                Stream inputStream = null;
                try
                {
                    inputStream = inputStreamBuilder(sourceEntry);
                    // The wrapper raises DataAvailable while copying; subscribers see the bytes as
                    // they are written to the archive.
                    var inputStreamWrapper = new InputStreamWrapper(inputStream);
                    try
                    {
                        // Returning here happens before PutNextEntry, so no empty header is left
                        // in the archive for an unreadable stream.
                        if (!inputStreamWrapper.CanRead)
                        {
                            m_Logger.LogError(
                                "Cannot read '{0}' file",
                                sourceEntry.FullName);
                            return false;
                        }

                        var tarEntry = tarEntryBuilder(
                            sourceEntry,
                            tarEntryName,
                            inputStream.Length);
                        m_TarOutputStream.PutNextEntry(tarEntry);

                        try
                        {
                            // Handlers are copied from the current DataAvailable delegate, so
                            // subscribers added to this class after this line are not called for
                            // this file.
                            inputStreamWrapper.DataAvailable += DataAvailable;
                            await inputStreamWrapper.CopyToAsync(
                                    m_TarOutputStream,
                                    bufferSize,
                                    cancellationToken)
                                .ConfigureAwait(false);
                            return true;
                        }
                        catch (Exception exception)
                        {
                            // A copy failure after PutNextEntry is logged and reported as false,
                            // but the partly written entry stays in the archive, its missing bytes
                            // filled with zeros up to the size in its header.
                            PadEntry(tarEntry.Size - inputStream.Position, bufferSize);
                            m_Logger.LogError(
                                "'{0}' copy failed because of stream problem {1}",
                                tarEntryName,
                                exception.Message);
                            m_Logger.Trace(
                                "{0}",
                                exception.FormatException());
                        }
                        finally
                        {
                            // The entry is closed and flushed on success and failure alike so that
                            // the output stays aligned for the next entry.
                            m_TarOutputStream.CloseEntry();
                            m_TarOutputStream.Flush();
                            inputStreamWrapper.DataAvailable -= DataAvailable;
                        }

                        return false;
                    }
                    finally
                    {
                        inputStreamWrapper?.Dispose();
                    }
                }
                finally
                {
                    inputStream?.Dispose();
                }
            }
            catch (Exception exception)
            {
                m_Logger.LogError(
                    "'{0}' copy failed because of {1}",
                    exception,
                    tarEntryName,
                    exception);
                return false;
            }
        }

        public void Dispose()
        {
            // Finish writes the end-of-archive trailer; it must run before Dispose closes the
            // output stream.
            m_TarOutputStream.Finish();
            m_TarOutputStream.Dispose();
            m_AddedFolders.Clear();
        }

        private readonly TarOutputStream m_TarOutputStream;

        private readonly IBasicLogger m_Logger;

        private readonly ISet<String> m_AddedFolders;
    }
}
