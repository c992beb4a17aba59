namespace EvidenceCenter.Base.Acquisition
{
    /// <summary>
    /// A partition of an Android device that the user can select for acquisition.
    /// </summary>
    public interface IAndroidPartitionInfo
    {
    }
}
