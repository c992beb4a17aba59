/// <summary>
/// Task holder that also keeps a settable integer progress value.
/// </summary>
public interface IProgressHolder : ITaskHolder
{
	int Progress { get; set; }
}
