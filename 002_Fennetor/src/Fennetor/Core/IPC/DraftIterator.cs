/*
 * Reads a Draft's fields one by one through a single offset that starts at the header's
 * ExternalDataOffset, so reads must follow the order of writing. Each call forwards to the Draft's
 * matching reader and traces the field kind and offset when it fails; the offset isn't rewound, so
 * a later read continues from where the failed one stopped.
 */
using System;
using System.Linq;
using Fennetor.Core.Logging;

namespace Fennetor.Core.IPC
{
	/// <summary>
	///   Deserialize all contained data from message in strict order
	/// </summary>
	public class DraftIterator
	{
		private Draft msg;
		private IBasicLogger logger;
		int fieldOffset;

		public DraftIterator(Draft msg, IBasicLogger logger)
		{
			this.msg = msg;
			this.logger = logger;
			fieldOffset = (int) msg.Header.ExternalDataOffset;
		}

		public bool ReadInt(out int value)
		{
			return Checked(msg.ReadInt(ref fieldOffset, out value), "int");
		}

		public bool ReadProtoObject<T>(out T obj)
			where T : class
		{
			return Checked(msg.ReadProtoObject(ref fieldOffset, out obj), typeof(T).Name);
		}

		public bool ReadProtoObjectType(out Type type)
		{
			return Checked(msg.ReadProtoObjectType(ref fieldOffset, out type), "type");
		}

		public bool ReadString(out string op)
		{
			return Checked(msg.ReadString(ref fieldOffset, out op), "string");
		}

		private bool Checked(bool read, string what)
		{
			if (!read)
				logger.Trace("Cannot read a field ({0}) at offset {1}", what, fieldOffset);
			return read;
		}
	}
}
