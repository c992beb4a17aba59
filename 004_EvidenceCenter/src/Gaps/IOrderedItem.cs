/// <summary>
/// The two ids that order an artifact in the case: tz/f5 read and write its profile id,
/// fc/fj read and write the id of the disk it comes from.
/// </summary>
public interface IOrderedItem
{
    int tz();

    void f5(int id);

    int fc();

    void fj(int id);
}
