/*
 * Builds and parses binary messages made of an eight-byte Header and a payload buffer that grows
 * in 64-byte steps. Writers append ints, UTF-16 strings and protobuf objects at writeOffset, each
 * padded to four bytes, and set Header.PayloadSize to the new offset. Readers walk the same layout
 * with a caller-held offset and return false rather than throw. FindNext and SkipEmptyHeaders find
 * message boundaries in a raw receive buffer.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Fennetor.Core.IPC.Helpers;
using Fennetor.Core.Logging;
using Newtonsoft.Json;
using ProtoBuf;

namespace Fennetor.Core.IPC
{
	/// <summary>
	/// Payload buffer with a running write offset; the header is kept apart and prepended only when
	/// the message is serialized. Only the members marked [JsonProperty] travel when a message is
	/// sent as an object (the Akka channel).
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class Draft
	{
		private const int payloadAlignment = 64;
		[JsonProperty]
		internal uint writeOffset;
		[JsonProperty]
		internal uint capacityAfterHeader;

		[JsonProperty]
		internal Header Header;
		[JsonProperty]
		byte[] buffer;

		public Draft()
		{
			Header = new Header {
			                    PayloadSize = 0
			                    };
			Resize(payloadAlignment);
		}

		/// <summary>
		/// msgLen counts the header, so the payload copied after it is msgLen - 8 bytes; Array.Copy
		/// throws if that runs past bufferToProcess.
		/// </summary>
		protected Draft(byte[] bufferToProcess, int startIndex, int msgLen)
		{
			unsafe {
				fixed (byte* bufferPtr = bufferToProcess) {
					var msg = (Header) Marshal.PtrToStructure(new IntPtr(bufferPtr + startIndex), typeof (Header));
					Header = new Header(msg);
				}
			}
			buffer = new byte[msgLen - Header.HeaderSize];
			Array.Copy(bufferToProcess, startIndex + Header.HeaderSize, buffer, 0, buffer.Length);
		}

		/// <summary>
		/// Rounds up to a multiple of alignment: 10 with 4 gives 10 + (4 - 2) % 4 = 12, and 8 stays
		/// 8.
		/// </summary>
		internal static uint AlignInt(uint i, uint alignment)
		{
			return i + (alignment - i % alignment) % alignment;
		}

		void Resize(uint newCapacity)
		{
			newCapacity = AlignInt(newCapacity, payloadAlignment);
			Array.Resize(ref buffer, (int) newCapacity);
			capacityAfterHeader = newCapacity;
		}

		protected internal byte[] MutablePayload
		{
			get { return buffer; }
		}

		/// <summary>
		/// Takes a payload joined from the parts of a split message; the header and offsets are set
		/// by the caller.
		/// </summary>
		internal void SetInternalBuffer(byte[] data)
		{
			buffer = data;
		}

		protected void WriteBytesCommon(byte[] data)
		{
			WriteBytesCommon(data, (uint) data.Length);
		}

		/// <summary>
		/// Copies length bytes but advances by length rounded up to 4, so each field starts
		/// aligned; at offset 60 of 64, writing 10 bytes needs 72, so the buffer grows to max(128,
		/// 72) = 128.
		/// </summary>
		protected void WriteBytesCommon(byte[] data, uint length)
		{
			uint insertLength = AlignInt(length, 4);
			uint newWriteOffset = writeOffset + insertLength;
			if (newWriteOffset > capacityAfterHeader) {
				Resize(Math.Max(capacityAfterHeader*2, newWriteOffset));
			}
			byte[] mutablePayload = MutablePayload;
			Array.Copy(data, 0, mutablePayload, writeOffset, length);
			// выравнивание размера в заголовке по границе int
			Header.PayloadSize = newWriteOffset;
			writeOffset = newWriteOffset;
		}

		/// <summary>
		/// Returns the index just past a complete message at start, or -1 when the header or the
		/// full payload isn't within [start, end) or PayloadSize is zero; with start 0, end 100 and
		/// PayloadSize 20 it returns 28.
		/// </summary>
		public static int FindNext(uint headerSize, byte[] buffer, uint start, uint end)
		{
			if (start > end)
				return -1;
			uint length = end - start;
			if (length < 2*4 || length < headerSize)
				return -1;
			unsafe {
				fixed (byte* ptr = buffer) {
					var msg = (Header) Marshal.PtrToStructure(new IntPtr(ptr + start), typeof (Header));
					if (length < headerSize || msg.PayloadSize == 0 || length - headerSize < msg.PayloadSize)
						return -1;
					return (int) (start + headerSize + msg.PayloadSize);
				}
			}
		}

		#region Serialization

		public bool WriteInt(int value)
		{
			byte[] bytes = BitConverter.GetBytes(value);
			WriteBytesCommon(bytes);
			return true;
		}

		/// <summary>
		/// "abc" is written as a 4-byte count of 6, then 6 bytes of text padded to 8.
		/// </summary>
		public bool WriteString(string value)
		{
			int strBytesCount = Encoding.Unicode.GetByteCount(value);

			if (!WriteInt(strBytesCount))
				return false;

			byte[] convertedBytes = Encoding.Unicode.GetBytes(value);
			WriteBytesCommon(convertedBytes);

			return true;
		}

		internal bool WriteProtoObject(object obj, MethodInfo serializer)
		{
			try {
				using (var stream = new MemoryStream()) {
					serializer.Invoke(null, new[] { stream, obj, PrefixStyle.None });
					stream.Flush();

					byte[] res = stream.ToArray();
					WriteInt(res.Length);
					WriteBytesCommon(res);
				}
				return true;
			}
			catch {
				return false;
			}
		}

		/// <summary>
		/// The type's code base and full name go first so a reader can pick the deserializer; if
		/// serializing then fails, they stay in the payload and false is returned.
		/// </summary>
		public bool WriteProtoObject<T>(T obj, IBasicLogger logger) where T : class
		{
			Type type = obj.GetType();
			if (!WriteProtoObjectType(type))
				return false;
			MethodInfo serializer;
			if (SerializerHelper.GetSerializerForType(type, out serializer) && WriteProtoObject(obj, serializer))
				return true;
			logger.LogError("Cannot serialize an object of type {0}", type.FullName);
			return false;
		}

		public bool WriteProtoObjectType(Type type)
		{
			return WriteString(type.Assembly.CodeBase) && WriteString(type.FullName);
		}

		#endregion

		#region Deserialization

		/// <summary>
		/// A read past the payload throws inside BitConverter; value becomes 0 and offset is left
		/// unchanged.
		/// </summary>
		internal bool ReadInt(ref int offset, out int value)
		{
			try {
				byte[] mutablePayload = MutablePayload;
				value = BitConverter.ToInt32(mutablePayload, offset);
				offset += 4;
				return true;
			}
			catch {
				value = 0;
			}
			return false;
		}

		internal bool ReadString(ref int offset, out string value)
		{
			try {
				byte[] mutablePayload = MutablePayload;

				int strLength = 0;
				if (!ReadInt(ref offset, out strLength)) {
					value = null;
					return false;
				}

				if (strLength == 0) {
					value = string.Empty;
					return true;
				}

				value = Encoding.Unicode.GetString(mutablePayload, offset, strLength);
				// Skips the padding WriteString added; if GetString throws, offset has already
				// moved past the count.
				offset += (int) AlignInt((uint) strLength, 4);
				return true;
			}
			catch {
				value = null;
			}
			return false;
		}

		internal bool ReadProtoObjectType(ref int offset, out Type type)
		{
			try {
				string assemblyCodeBase;
				if (!ReadString(ref offset, out assemblyCodeBase)) {
					type = null;
					return false;
				}

				string typeName;
				if (!ReadString(ref offset, out typeName)) {
					type = null;
					return false;
				}

				// The calling assembly is used when its code base matches case-insensitively;
				// otherwise the recorded code base is resolved.
				Assembly asm = Assembly.GetCallingAssembly();
				if (!asm.CodeBase.Equals(assemblyCodeBase, StringComparison.InvariantCultureIgnoreCase))
					asm = ResolveAssembly(assemblyCodeBase);
				if (asm == null) {
					type = null;
					return false;
				}
				type = asm.GetType(typeName, false);
				return type != null;
			}
			catch {
				type = null;
			}
			return false;
		}

		/// <summary>
		/// Prefers a loaded, non-dynamic assembly with that code base, then loads only a file
		/// inside the application base directory; the added separator keeps C:\app2\x.dll from
		/// matching base C:\app.
		/// </summary>
		private static Assembly ResolveAssembly(string codeBase)
		{
			foreach (Assembly loaded in AppDomain.CurrentDomain.GetAssemblies()) {
				if (loaded.IsDynamic)
					continue;
				if (string.Equals(loaded.CodeBase, codeBase, StringComparison.InvariantCultureIgnoreCase))
					return loaded;
			}
			var uri = new Uri(codeBase);
			if (!uri.IsFile)
				return null;
			string path = Path.GetFullPath(uri.LocalPath);
			string baseDir = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory);
			if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
				baseDir += Path.DirectorySeparatorChar;
			if (!path.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
				return null;
			return Assembly.LoadFrom(path);
		}

		internal bool ReadProtoObject<T>(ref int offset, out T obj)
			where T : class
		{
			try {
				Type type;
				if (!ReadProtoObjectType(ref offset, out type)) {
					obj = default(T);
					return false;
				}
				MethodInfo deserializer;
				if (!SerializerHelper.GetDeSerializeExactForType(type, out deserializer)) {
					obj = default(T);
					return false;
				}

				int objBytesCount = 0;
				if (!ReadInt(ref offset, out objBytesCount)) {
					obj = default(T);
					return false;
				}

				// The stream reads the payload slice in place; offset advances by the aligned
				// count only after deserializing and the cast to T succeed.
				using (var ms = new MemoryStream(MutablePayload, offset, objBytesCount)) {
					obj = (T) deserializer.Invoke(null, new object[] { ms });
					offset += (int) AlignInt((uint) objBytesCount, 4);
					return true;
				}
			}
			catch {
				obj = default(T);
			}
			return false;
		}

		#endregion

		/// <summary>
		/// Returns the first nonzero byte's index in [startIndex, endIndex), or endIndex when all
		/// of it is zero.
		/// </summary>
		protected static int SkipEmptyHeaders(int headerSize, byte[] buffer, int startIndex, int endIndex)
		{
			for (; startIndex < endIndex; ++startIndex) {
				if (buffer[startIndex] != 0)
					break;
			}
			return startIndex;
		}
	}
}
