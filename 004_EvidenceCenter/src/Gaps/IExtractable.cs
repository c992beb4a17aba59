/// <summary>A picture or video with a frame size: GetWidth and GetHeight give its width and height.</summary>
public interface IExtractable
{
    int Width { get; }

    int Height { get; }
}

public static class ExtractableExtensions
{
    public static int GetWidth(this IExtractable item) => item.Width;

    public static int GetHeight(this IExtractable item) => item.Height;
}
