namespace Fennetor.Core.Tasks
{
    /// <summary>
    /// A background job started by the application, such as an acquisition or an analysis.
    /// </summary>
    public interface IJob
    {
    }
}
