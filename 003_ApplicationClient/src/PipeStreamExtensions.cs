/*
 * Moves values over a pipe stream in two forms: protobuf messages with a Base128 length prefix,
 * and short strings packed into a fixed 64-byte block that is written and read asynchronously. The
 * asynchronous path polls in 100 ms slices so a cancel token can interrupt it. Most failures come
 * back as false rather than an exception, but the cancellation exception is rethrown.
 */
using Fennetor.Core.IPC.Helpers;
using ProtoBuf;
using System;
using System.IO;
using System.IO.Pipes;
using System.Reflection;
using System.Text;

internal static class PipeStreamExtensions {
    private const int HeaderSize = 64;
    private const int PollInterval = 100;

    /// <summary>
    /// The serializer is a static method called with stream, value and prefix style. A null method
    /// returns false without writing, and any exception from the call or flush becomes false.
    /// </summary>
    public static bool InvokeWrite<T>(this PipeStream stream, MethodInfo serializer, T value) {

        if (serializer == null) {
            return false;
        }

        try {
            serializer.Invoke(null, new object[] { stream, value, PrefixStyle.Base128 });
            stream.Flush();
            return true;
        }
        catch (Exception) {
            return false;
        }
    }

    public static bool InvokeRead<T>(this PipeStream stream, MethodInfo deserializer, out T value) {
        try {
            value = (T)deserializer.Invoke(null, new object[] { stream, PrefixStyle.Base128 });
            return true;
        }
        catch {
            value = default(T);
            return false;
        }
    }

    public static bool SendPrefixed<T>(this PipeStream stream, T value) {
        try {
            Serializer.SerializeWithLengthPrefix(stream, value, PrefixStyle.Base128);
            stream.Flush();
            return true;
        }
        catch (Exception) {
            return false;
        }
    }

    /// <summary>
    /// Writes three prefixed messages in order: the defining assembly's code base, the type's full
    /// name, then the value through the serializer resolved for its runtime type. A reader must
    /// take them in the same order, and a failure part-way leaves the earlier messages already
    /// sent.
    /// </summary>
    internal static bool SendDynamic<T>(this PipeStream stream, T value) {
        var type = value.GetType();
        if (!stream.SendPrefixed(type.Assembly.CodeBase))
            return false;
        if (!stream.SendPrefixed(type.FullName))
            return false;

        if (!SerializerHelper.GetSerializerForType(type, out var method))
            return false;

        return stream.InvokeWrite(method, value);
    }


    public static bool ReceivePrefixed<T>(this PipeStream stream, out T value) {
        if (!stream.IsConnected) {
            value = default(T);
            return false;
        }

        try {
            value = Serializer.DeserializeWithLengthPrefix<T>(stream, PrefixStyle.Base128);
            return true;
        }
        catch (Exception) {
            value = default(T);
            return false;
        }
    }

    public static bool TrySendAsync(this PipeStream stream, CancelToken cancelToken, string text, bool flag) {
        if (!stream.IsConnected) {
            return false;
        }

        // This call sits outside the try, so an exception while building the block reaches the
        // caller.
        IAsyncResult result = BeginWriteHeader(stream, text, flag);
        try {
            WaitForCompletion(result, cancelToken);
            stream.EndWrite(result);
            return true;
        }
        catch (CancelRequestedException) {
            throw;
        }
        catch {
            return false;
        }

    }


    private static readonly System.Text.Encoding TextEncoding = Encoding.Unicode;
    private static bool writeFlag = false;

    /// <summary>
    /// Bytes 0-3 hold the character count in machine byte order, followed by the UTF-16 text. For
    /// example, "abc" gives count 3 and then 6 text bytes at offsets 4-9, with the rest left zero.
    /// Over 30 characters the text does not fit and Array.Copy throws.
    /// </summary>
    private static System.IAsyncResult BeginWriteHeader(this Stream stream, string text, bool flag) {
        writeFlag = flag;
        var buffer = new byte[64];
        var textBytes = TextEncoding.GetBytes(text);
        var lengthBytes = BitConverter.GetBytes(text.Length);

        System.Array.Copy(lengthBytes, buffer, lengthBytes.Length);
        System.Array.Copy(textBytes, 0, buffer, lengthBytes.Length, textBytes.Length);

        // The stream is passed as the async state so FlushCallback can flush it once the write
        // completes.
        return stream.BeginWrite(buffer, 0, buffer.Length, FlushCallback, stream);
    }

    private static void FlushCallback(System.IAsyncResult result) {
        ((PipeStream)result.AsyncState).Flush();
    }

    public static bool TryReadString(this PipeStream stream, CancelToken cancelToken, out string text) {
        if (!stream.IsConnected) {
            text = string.Empty;
            return false;
        }

        var buffer = new byte[64];
        var result = stream.BeginRead(buffer, 0, buffer.Length, ReadCallback, stream);

        try {
            WaitForCompletion(result, cancelToken);
            var length = BitConverter.ToInt32(buffer, 0);
            // Reads the same layout back, taking twice the stored character count in bytes,
            // starting after the 4-byte length.
            text = TextEncoding.GetString(buffer, 4, length * sizeof(char));
            stream.EndRead(result);
            return true;
        }
        catch (CancelRequestedException) {
            throw;
        }
        catch {
            text = string.Empty;
            return false;
        }
    }

    /// <summary>
    /// Returns only once the operation completes or its handle signals. Between 100 ms waits, only
    /// ProcessCancel can interrupt the loop.
    /// </summary>
    private static void WaitForCompletion(System.IAsyncResult result, CancelToken cancelToken) {
        while (!result.IsCompleted) {
            if (cancelToken != null) {
                cancelToken.ProcessCancel();
            }
            if (result.IsCompleted) {
                break;
            }
            if (result.AsyncWaitHandle.WaitOne(PollInterval)) {
                break;
            }
        }
    }

    /// <summary>
    /// Completion is observed through the async result in TryReadString, so this callback has
    /// nothing to do.
    /// </summary>
    private static void ReadCallback(System.IAsyncResult result) {
    }
}
