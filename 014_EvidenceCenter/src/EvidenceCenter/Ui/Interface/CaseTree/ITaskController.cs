namespace EvidenceCenter.Ui.Interface.CaseTree
{
    /// <summary>
    /// Controls the tasks whose results fill the case tree.
    /// </summary>
    public interface ITaskController
    {
    }
}
