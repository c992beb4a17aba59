/// <summary>
/// A role's rights: IsOpen is read, IsClosed write, IsReadOnly admin, IsDeleted bookmark and
/// IsHidden report.
/// </summary>
public interface IFileItem
{
    int Id { get; }

    bool IsOpen();

    bool IsClosed();

    bool IsReadOnly();

    bool IsDeleted();

    bool IsHidden();
}
