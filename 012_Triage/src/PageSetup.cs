/*
 * Describes page dimensions, which default to QuestPDF's A4 size, and margins that are created on
 * first read.
 */
using QuestPDF.Helpers;

internal class PageSetup
{
	private double width;

	private double height;

	private Bounds margins;

	public double Width
	{
		get { return width; }
		set { width = value; }
	}

	public double Height
	{
		get { return height; }
		set { height = value; }
	}

	public PageSetup()
	{
		Width = PageSizes.A4.Width;
		Height = PageSizes.A4.Height;
	}

	public Bounds Margins
	{
		get { return margins ?? (margins = new Bounds()); }
		set { margins = value; }
	}

	public double ContentHeight
	{
		get
		{
			// Reads the margins field rather than the Margins property, so no margins object is
			// created. With none set, the full height is returned. For example, Height 842, Y 20
			// and Height 30 give 792.
			double num = Height;
			if (margins != null)
			{
				num -= margins.Y + margins.Height;
			}
			return num;
		}
	}
}
