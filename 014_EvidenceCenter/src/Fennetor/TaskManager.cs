using Fennetor.Base.ViewDataProvider.Controller;
using Fennetor.Core.Logging;

namespace Fennetor
{
    /// <summary>
    /// The process's task services, which EvidenceCenterGui reads through on every access: the
    /// application log and the background-task exception handler. The program's start sets them.
    /// </summary>
    public sealed class TaskManager
    {
        public static TaskManager Tasks { get; } = new TaskManager();

        public ILogger Logger { get; set; }

        public IExceptionHandler ExceptionHandler { get; set; }
    }
}
