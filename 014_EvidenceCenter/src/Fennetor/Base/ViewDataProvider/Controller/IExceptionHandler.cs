namespace Fennetor.Base.ViewDataProvider.Controller
{
    /// <summary>
    /// The application's handler of exceptions raised in background tasks, as EvidenceCenterGui
    /// hands it to the views.
    /// </summary>
    public interface IExceptionHandler
    {
    }
}
