using Fennetor.Base.ViewDataProvider.Controller;
using Fennetor.Core.Logging;

namespace Fennetor
{
    /// <summary>
    /// The process's task services, which EvidenceCenterGui reads through on every access: the
    /// application log (set by the program's start) and the background-task exception handler.
    /// </summary>
    public sealed class TaskManager
    {
        public static TaskManager Tasks { get; } = new TaskManager();

        public ILogger Logger { get; set; }

        public IExceptionHandler ExceptionHandler { get; set; }
    }
}
