using System;
using System.Linq;

namespace Fennetor.Core.IPC
{
	/// <summary>
	///   Deserialize all contained data from message in strict order
	/// </summary>
	public class DraftIterator
	{
		private Draft msg;
		int fieldOffset;

		public DraftIterator(Draft msg)
		{
			this.msg = msg;
			// Reading starts after the type int, which Message stores at offset zero.
			fieldOffset = (int) msg.Header.ExternalDataOffset;
		}

		public bool ReadInt(out int value)
		{
			return msg.ReadInt(ref fieldOffset, out value);
		}

		public bool ReadProtoObject<T>(out T obj)
			where T : class
		{
			return msg.ReadProtoObject(ref fieldOffset, out obj);
		}

		public bool ReadProtoObjectType(out Type type)
		{
			return msg.ReadProtoObjectType(ref fieldOffset, out type);
		}

		public bool ReadString(out string op)
		{
			return msg.ReadString(ref fieldOffset, out op);
		}
	}
}
