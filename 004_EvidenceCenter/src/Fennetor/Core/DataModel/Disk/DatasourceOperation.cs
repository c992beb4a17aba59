namespace Fennetor.Core.DataModel.Disk
{
    public enum DatasourceOperation
    {
        Add,
        Analyze
    }
}
