/// <summary>
/// What a profile search keeps of its run; a finished search hands it on.
/// </summary>
public abstract class ResultQueueBase
{
}
