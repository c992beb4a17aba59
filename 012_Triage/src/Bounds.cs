/// <summary>
/// Holds a rectangle as four mutable integers, a position X, Y and a size Width, Height, settable
/// through either constructor or afterwards.
/// </summary>
internal class Bounds
{
	public Bounds() {}

	public Bounds(int x, int y, int width, int height)
	{
		X = x;
		Y = y;
		Width = width;
		Height = height;
	}

	public int X
	{
		get => x;
		set => x = value;
	}

	private int x;

	public int Y
	{
		get => y;
		set => y = value;
	}

	private int y;

	public int Width
	{
		get => width;
		set => width = value;
	}

	private int width;

	public int Height
	{
		get => height;
		set => height = value;
	}

	private int height;
}
