using System;
using System.Collections.Generic;
using Fennetor.IO.Driver.Interface;
using Fennetor.IO.Model;
using System.IO;
using System.Text;

namespace Fennetor.IO
{
    /// <summary>
    /// A wrapper class over C# File class.
    /// </summary>
    public static class File
    {
        /// <summary>
        /// See <see cref="System.IO.File.Exists" />
        /// </summary>
        public static bool Exists(string path)
        {
            try
            {
                // FileInfoModel.Create may return null, and any exception is logged at trace level
                // and reported as false.
                using var info = FileInfoModel.Create(path);
                return info != null && info.Exists;
            }
            catch (Exception ex)
            {
                Configuration.Logger.Trace("Error during File.Exists '{0}': {1}", path, ex);
                return false;
            }
        }

        /// <summary>
        /// See <see cref="System.IO.File.ReadAllText(string)" />
        /// Opens a text file, reads all the text in the file into a string, and then closes the file.
        /// </summary>
        public static string ReadAllText(FileInfo file)
        {
            return ReadAllText(file, Encoding.UTF8);
        }

        /// <summary>
        /// Opens a text file, reads all the text in the file into a string, and then closes the file.
        /// </summary>
        public static string ReadAllText(FileInfo file, Encoding encoding)
        {
            // A null or missing file yields an empty string, which callers cannot tell apart from
            // an empty file.
            if (file == null || !file.Exists)
                return string.Empty;

            using var stream = file.OpenRead();
            using var streamReader = new StreamReader(stream, encoding);
            return streamReader.ReadToEnd();
        }

        /// <summary>
        /// See <see cref="System.IO.File.ReadAllText(string)" />
        /// Opens a text file, reads all the text in the file into a string, and then closes the file.
        /// </summary>
        public static string ReadAllText(string path)
        {
            return ReadAllText(path, Encoding.UTF8);
        }

        /// <summary>
        /// See <see cref="System.IO.File.ReadAllText(string)" />
        /// Opens a text file, reads all the text in the file into a string, and then closes the file.
        /// </summary>
        public static string ReadAllText(string path, Encoding encoding)
        {
            // A null result from Create passes through to the overload above and yields an empty
            // string.
            using (var fileInfo = FileInfoModel.Create(path))
            {
                return ReadAllText(fileInfo, encoding);
            }
        }

        /// <summary>
        /// Reads all the lines from text file
        /// </summary>
        public static IEnumerable<string> ReadAllLines(string path)
        {
            return ReadAllLines(path, Encoding.UTF8);
        }

        public static IEnumerable<string> ReadAllLines(string path, Encoding encoding)
        {
            // FileShare.ReadWrite lets the file be read while another process still has it open
            // for writing.
            return ReadAllLines(FileStreamModel.Create(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), encoding);
        }

        /// <summary>
        /// Reads lines from text representation of file
        /// </summary>
        public static IEnumerable<string> ReadAllLines(FileInfo file, Encoding encoding)
        {
            // OpenRead runs at call time, before any line is requested.
            return ReadAllLines(file.OpenRead(), encoding);
        }

        // Do not read all lines at once.
        /// <summary>
        /// Reds all lines from stream. fileStreamToBeDisposed will be disposed after all the file is read. 
        /// </summary>
        public static IEnumerable<string> ReadAllLines(System.IO.Stream fileStreamToBeDisposed, Encoding encoding)
        {
            // The stream is opened when the caller invokes this method, but it is only read and
            // disposed as the sequence is enumerated. Disposal happens when enumeration finishes
            // or the enumerator is disposed, as foreach does.
            using var reader = new StreamReader(fileStreamToBeDisposed, encoding);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                yield return line;
            }
        }

        /// <summary>
        /// See <see cref="System.IO.File.ReadAllBytes(string)" />
        /// </summary>
        public static byte[] ReadAllBytes(FileInfo file)
        {
            byte[] result;

            if (file == null || !file.Exists)
                return null;

            using (var stream = file.OpenRead())
            {
                long length = stream.Length;
                // A byte array cannot exceed int.MaxValue elements, so larger files yield null,
                // the same result as a missing file.
                if (length > int.MaxValue)
                    return null;

                var buffer = new byte[length];
                int offset = 0;
                int read;
                // Read may return fewer bytes than requested, hence the loop. If the file shrinks
                // while being read, the loop stops early and the unread tail of the buffer stays
                // zero.
                while (offset < buffer.Length && (read = stream.Read(buffer, offset, buffer.Length - offset)) > 0)
                    offset += read;

                result = buffer;
            }

            return result;
        }

        /// <summary>
        /// See <see cref="System.IO.File.ReadAllBytes(string)" />
        /// </summary>
        public static byte[] ReadAllBytes(string path)
        {
            byte[] result = null;

            // A null or missing file, or one over int.MaxValue bytes, yields null.
            using (var fileInfo = FileInfoModel.Create(path))
            {
                result = ReadAllBytes(fileInfo);
            }

            return result;
        }

        /// <summary>
        /// Fills the buffer with at most count bytes
        /// </summary>
        public static int ReadBytes(string path, byte[] buffer, int count)
        {
            int readBytes;

            using (var stream = FileStreamModel.Create(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                if (!stream.CanRead)
                    return -1;

                // A single Read may return fewer than count bytes. count must fit in buffer, and
                // -1 signals an unreadable stream.
                readBytes = stream.Read(buffer, 0, count);
            }

            return readBytes;
        }

        /// <summary>
        /// Opens a stream for reading from path.
        /// </summary>
        public static FileStream OpenRead(string path)
        {
            return Open(path, FileMode.Open);
        }
        /// <summary>
        /// Opens an input stream from evidence file or opens <see cref="System.IO.FileStream"/> from disk
        /// </summary>
        /// <param name="path">path to file, either path to an evidence or to file on disk</param>
        /// <param name="mode">File access mode</param>
        /// <param name="access">Read or Write access</param>
        /// <param name="share">Share mode</param>
        public static FileStream Open(string path, FileMode mode, FileAccess access = FileAccess.Read, FileShare share = FileShare.ReadWrite)
        {
            // Virtual paths are read-only, so any access other than Read is rejected before a
            // stream is created.
            if (access != FileAccess.Read && Utils.IsPathVirtual(path))
                throw new ArgumentException("Cannot write anything when in manual FS processing mode");

            return FileStreamModel.Create(path, mode, access, share);
        }

        /// <summary>
        /// See <see cref="System.IO.File.Delete" />
        /// </summary>
        public static void Delete(string path)
        {
            if (Utils.IsPathVirtual(path))
                throw new ArgumentException("File.Delete: File cannot be deleted from the image or from the FS in read-only mode");

            try
            {
                System.IO.File.Delete(path);
            }
            catch (System.IO.PathTooLongException index)
            {
                // Catch order matters. PathTooLongException and DirectoryNotFoundException derive
                // from IOException, so they must be caught before it. Each System.IO exception is
                // rethrown as the Fennetor.IO type of the same name.
                throw new PathTooLongException(index);
            }
            catch (System.IO.DirectoryNotFoundException index)
            {
                throw new DirectoryNotFoundException(index);
            }
            catch (System.IO.IOException index)
            {
                throw new IOException(index);
            }
        }

        public static DateTime GetCreationTime(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                using var info = FileInfoModel.Create(path);
                // Returns UTC time. An empty or null path returns default(DateTime).
                return info.CreationTimeUtc;
            }
            else
                return default;
        }

        public static FileStream OpenWrite(string path)
        {
            // The body always throws, so this loop runs at most once and behaves like an if.
            while (Utils.IsPathVirtual(path))
            {
                throw new NotSupportedException($"File.OpenWrite: File cannot be open in write mode for path {path}");
            }
            // OpenOrCreate does not truncate, so bytes of an existing file beyond the newly
            // written length remain.
            return FileStreamModel.Create(path, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read);
        }

        public static void WriteAllText(string path, string contents, Encoding encoding = null)
        {
            if (Utils.IsPathVirtual(path))
                throw new NotSupportedException($"File.WriteAllText: Cannot write content to file {path} in the image");

            try
            {
                using FileStream stream = FileStreamModel.Create(path, FileMode.Create, FileAccess.Write, FileShare.Read);
                // A null encoding falls back to Encoding.UTF8, which writes a byte order mark. The
                // writer is disposed before the stream, which flushes its buffer into the file.
                using var streamWriter = new StreamWriter(stream, encoding ?? Encoding.UTF8);
                streamWriter.Write(contents);
            }
            catch (System.IO.DirectoryNotFoundException index)
            {
                throw new DirectoryNotFoundException(index);
            }
            catch (System.IO.PathTooLongException index)
            {
                throw new PathTooLongException(index);
            }
            catch (System.IO.FileNotFoundException index)
            {
                throw new FileNotFoundException(index);
            }
            catch (System.IO.IOException index)
            {
                throw new IOException(index);
            }
        }

        public static void WriteAllBytes(string path, byte[] bytes, DateTime creationTime, DateTime lastAccessTime, DateTime lastWriteTime)
        {
            // Writing must come first, since it would overwrite any timestamps set earlier.
            // FixFileTimestamps does nothing if the file is absent.
            WriteAllBytes(path, bytes);
            FixFileTimestamps(path, creationTime, lastAccessTime, lastWriteTime);
        }

        public static void WriteAllBytes(string path, byte[] bytes)
        {
            if (Utils.IsPathVirtual(path))
                throw new NotSupportedException($"File.WriteAllBytes: Cannot write bytes to file {path} in the image");

            try
            {
                System.IO.File.WriteAllBytes(path, bytes);
            }
            catch (System.IO.DirectoryNotFoundException index)
            {
                throw new DirectoryNotFoundException(index);
            }
            catch (System.IO.PathTooLongException index)
            {
                throw new PathTooLongException(index);
            }
            catch (System.IO.FileNotFoundException index)
            {
                throw new FileNotFoundException(index);
            }
            catch (System.IO.IOException index)
            {
                throw new IOException(index);
            }
        }

        /// <summary>
        /// Copy the source file to the destination path.
        /// Note that this implementation is different from the original fennetor.IO.File.Copy impemention, which wasn't checked how it really works.
        /// Here we first cope stream to destination file, which invalidates the file creation time. And only later we update creation, access and last write times
        /// according to parameters. If these parameters are not passed, we use source file timestamps.
        /// </summary>
        public static void Copy(string sourceFileName, string destFileName, bool overwrite = false, DateTime? creationTime = null, DateTime? lastAccessTime = null, DateTime? lastWriteTime = null)
        {
            using var input = FileInfoModel.Create(sourceFileName);
            Copy(input, destFileName, overwrite, creationTime, lastAccessTime, lastWriteTime);
        }

        /// <summary>
        /// Copy the source file to the destination path.
        /// Note that this implementation is different from the original fennetor.IO.File.Copy impemention, which wasn't checked how it really works.
        /// Here we first cope stream to destination file, which invalidates the file creation time. And only later we update creation, access and last write times
        /// according to parameters. If these parameters are not passed, we use source file timestamps.
        /// </summary>
        public static void Copy(FileInfo sourceFile, string destFileName, bool overwrite, Func<bool> isCancelled)
        {
            Copy(sourceFile, destFileName, overwrite, null, null, null, isCancelled);
        }

        /// <summary>
        /// Copy the source file to the destination path.
        /// Note that this implementation is different from the original fennetor.IO.File.Copy impemention, which wasn't checked how it really works.
        /// Here we first cope stream to destination file, which invalidates the file creation time. And only later we update creation, access and last write times
        /// according to parameters. If these parameters are not passed, we use source file timestamps.
        /// </summary>
        public static void Copy(FileInfo sourceFile, string destFileName, bool overwrite = false, DateTime? creationTime = null, DateTime? lastAccessTime = null, DateTime? lastWriteTime = null, Func<bool> isCancelled = null)
        {
            // A null source returns silently, while a missing source throws.
            if (sourceFile == null)
                return;

            if (sourceFile.Exists)
            {
                Configuration.Logger?.Trace("Copying file: {0}", sourceFile.FullName);
                using var stream = sourceFile.OpenRead();
                Copy(stream, destFileName, overwrite, isCancelled);
                // Timestamps are set after the copy because writing the destination gives it
                // current times. Explicit arguments take precedence, and otherwise the source's
                // UTC times are used.
                FixFileTimestamps(destFileName, creationTime ?? sourceFile.CreationTimeUtc, lastAccessTime ?? sourceFile.LastAccessTimeUtc, lastWriteTime ?? sourceFile.LastWriteTimeUtc);
            }
            else
            {
                throw new IOException("The source file does not exist");
            }
        }

        /// <summary>
        /// See <see cref="System.IO.File.Copy(string, string)" />
        /// </summary>
        public static void Copy(System.IO.Stream sourceStream, string destFileName, bool overwrite = false, Func<bool> isCancelled = null)
        {
            if (Utils.IsPathVirtual(destFileName))
                throw new NotSupportedException("File.Copy: File cannot be copied to the image or to the FS in read-only mode");

            // System.IO.File.Exists checks the real disk rather than going through the
            // virtual-path wrapper.
            if (!overwrite && System.IO.File.Exists(destFileName))
                throw new IOException(string.Format("File {0} cannot be overwritten", destFileName));

            using (var fileInfo = FileStreamModel.Create(destFileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
            {
                // By this point FileMode.Create has already created or truncated the destination
                // file.
                if (sourceStream == null)
                    throw new IOException("Source file cannot be opened");
                if (fileInfo == null)
                    throw new IOException("Stream for destination file cannot be opened");
                // The reader is deliberately not disposed, because disposing a BinaryReader would
                // also close the caller's source stream.
                var reader = new System.IO.BinaryReader(sourceStream);
                using (BinaryWriter writer = new BinaryWriter(fileInfo))
                {
                    // 1048576 = 1024 * 1024, so data is copied in chunks of 1 MiB.
                    byte[] buffer = new byte[1048576];
                    int read;
                    while ((read = reader.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        // Cancellation is checked after each read and before its write. Chunks
                        // already written stay in the destination, and the FileInfo overload still
                        // applies timestamps to that partial file.
                        if (isCancelled != null && isCancelled())
                            return;
                        writer.Write(buffer, 0, read);
                    }
                }
            }
        }

        public static void FixFileTimestamps(string destFileName, DateTime? creationTime, DateTime? lastAccessTime, DateTime? lastWriteTime)
        {
            // Goes straight to System.IO.FileInfo, so only a file on disk is updated. A missing
            // file is silently ignored, and null arguments leave that timestamp unchanged.
            var fs = new System.IO.FileInfo(destFileName);
            if (!fs.Exists)
                return;
            if (creationTime.HasValue)
            {
                fs.CreationTimeUtc = Path.FixFileDate(creationTime.Value);
            }
            if (lastAccessTime.HasValue)
            {
                fs.LastAccessTimeUtc = Path.FixFileDate(lastAccessTime.Value);
            }
            if (lastWriteTime.HasValue)
            {
                fs.LastWriteTimeUtc = Path.FixFileDate(lastWriteTime.Value);
            }
        }
    }
}
