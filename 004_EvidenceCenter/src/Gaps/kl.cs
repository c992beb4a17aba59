/// <summary>Listed by DbFile; no caller reads a member of it.</summary>
public interface kl
{
}
