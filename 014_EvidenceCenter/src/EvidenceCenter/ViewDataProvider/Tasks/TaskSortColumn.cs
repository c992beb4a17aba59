/*
 * Lists the task columns that the task list can be sorted by.
 */
namespace EvidenceCenter.ViewDataProvider.Tasks
{
    public enum TaskSortColumn
    {
        Name,
        
        Progress,

        Status,

        StartTime,

        ElapsedTime
    }
}
