/// <summary>Listed by the classes that implement it; no caller reads a member of it.</summary>
public interface IContactExtras
{
}
