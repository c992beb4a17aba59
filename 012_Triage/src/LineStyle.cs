/*
 * Stores a line's tint, thickness, visibility, pattern, cap and enabled flag as plain settable
 * properties. CopyFrom overwrites all six on this instance with another style's values.
 */
using System.Drawing;

internal class LineStyle
{
	private Color tint;

	private float thickness;

	private bool visible;

	private ExportFlags pattern;

	private Label cap;

	private bool enabled;

	public Color Tint
	{
		get { return tint; }
		set { tint = value; }
	}

	public float Thickness
	{
		get { return thickness; }
		set { thickness = value; }
	}

	public bool Visible
	{
		get { return visible; }
		set { visible = value; }
	}

	public ExportFlags Pattern
	{
		get { return pattern; }
		set { pattern = value; }
	}

	public Label Cap
	{
		get { return cap; }
		set { cap = value; }
	}

	public bool Enabled
	{
		get { return enabled; }
		set { enabled = value; }
	}

	/// <summary>
	/// Assigns through the setters one value at a time. A null source throws NullReferenceException
	/// at the first read.
	/// </summary>
	public void CopyFrom(LineStyle source)
	{
		Tint = source.Tint;
		Thickness = source.Thickness;
		Visible = source.Visible;
		Pattern = source.Pattern;
		Cap = source.Cap;
		Enabled = source.Enabled;
	}
}
