/// <summary>A picture or video with a frame size; yi and yw give its width and height.</summary>
public interface IExtractable
{
    int Width { get; }

    int Height { get; }
}

public static class ExtractableExtensions
{
    public static int yi(this IExtractable item) => item.Width;

    public static int yw(this IExtractable item) => item.Height;
}
