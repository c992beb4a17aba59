/// <summary>
/// The two ids that order an artifact in the case: GetProfileId/SetProfileId read and write its profile id,
/// GetDiskId/SetDiskId read and write the id of the disk it comes from.
/// </summary>
public interface IOrderedItem
{
    int GetProfileId();

    void SetProfileId(int id);

    int GetDiskId();

    void SetDiskId(int id);
}
