/// <summary>Listed by the class that implements it; no caller reads a member of it.</summary>
public interface IBrowserDownloadedFile
{
}
