/// <summary>
/// The image format that exported pictures and thumbnails are written in, with its file
/// extension. Both writers save images as PNG.
/// </summary>
internal sealed class ResourceLocator
{
	public static readonly ResourceLocator Png = new ResourceLocator(".png");

	private readonly string extension;

	private ResourceLocator(string extension)
	{
		this.extension = extension;
	}

	public string GetExtension()
	{
		return extension;
	}
}
