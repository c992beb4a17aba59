/*
 * Base for returned results; each derived result reports the fixed channel "Results".
 */
namespace EvidenceCenter.ViewDataProvider.Results
{
	public abstract class ReturnedResultBase : IReturnedResult
	{
		private const string ReturnedResultChannelName = "Results";
		public string Channel => ReturnedResultChannelName;
	}
}
