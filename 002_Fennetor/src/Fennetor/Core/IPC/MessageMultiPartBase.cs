/*
 * Empty base type for the serialized parts of a multi-part message.
 */
using Newtonsoft.Json;

namespace Fennetor.Core.IPC
{
	[JsonObject(MemberSerialization.OptIn)]
	public class MessageMultiPartBase
	{
		[JsonConstructor]
		protected MessageMultiPartBase()
		{
		}
	}
}
