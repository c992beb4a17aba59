using System.Threading.Tasks;

/// <summary>
/// Extensions to Task classes.
/// </summary>
public static class TaskExtensions
{
    private static System.ComponentModel.ISynchronizeInvoke writeSync;
    ///<summary>Abstraction to the UI synchronization context, which allows for synchronization with UI thread without any dependency on a GUI. ISynchronizeInvoke is usually UI element itself, and should be substituted with some special GUI abstraction in web applications.</summary>
    ///<param name="win">ISynchronizeInvoke instance. In GUI application, this should be a Form or a control on a form.</param>
    public static void SetSyncTarget(System.ComponentModel.ISynchronizeInvoke win)
    {
        writeSync = win;
    }

    ///<summary>Waits for the <see cref="Task"/> result and hides the <see cref="System.AggregateException" /> semantics.</summary>
    ///<param name="task">Awaited task.</param>
    public static void AwaitSync(this Task task)
    {
        task.ForceReception();
        task.GetAwaiter().GetResult();
    }

    ///<summary>Waits for the <see cref="Task"/> result and hides the <see cref="System.AggregateException" /> semantics.</summary>
    ///<param name="task">Awaited task.</param>
    ///<typeparam name="T">Task result type.</typeparam>
    ///<returns>Task result value.</returns>
    public static T AwaitSync<T>(this Task<T> task)
    {
        ((Task)task).ForceReception();
        return task.GetAwaiter().GetResult();
    }

    /// <summary>
    /// Reads the completion state of the task.
    /// </summary>
    /// <param name="task">Task.</param>
    private static void ForceReception(this Task task)
    {
        _ = task.IsCompleted;
    }
}
