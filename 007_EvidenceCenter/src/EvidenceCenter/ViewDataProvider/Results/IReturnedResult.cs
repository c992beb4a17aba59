namespace EvidenceCenter.ViewDataProvider.Results
{
	/// <summary>
	/// Marks a result that a view model, dialog or navigation step hands back to its caller.
	/// </summary>
	public interface IReturnedResult
	{
	}
}
