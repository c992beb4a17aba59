using Newtonsoft.Json;

namespace Fennetor.Core.IPC
{
	/// <summary>
	/// Closes a split message: on it the receiver merges the parts it holds.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class MessageMultiPartFooter : MessageMultiPartBase
	{
		[JsonConstructor]
		public MessageMultiPartFooter()
		{
		}
	}
}
