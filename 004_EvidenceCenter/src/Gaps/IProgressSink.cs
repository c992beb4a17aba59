/// <summary>Receives progress of a long operation: its name and the percentage done (0-100).</summary>
public interface IProgressSink
{
    void FireProgress(string operation, int percents);
}
