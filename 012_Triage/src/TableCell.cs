/*
 * Describes one table cell: its span, margin, background (white unless set), line style, text and
 * alignment. Its Paragraphs collection is created with the cell as owner, and GetParent returns
 * Alignment. As a result, children added there receive the alignment values this cell has set at
 * the moment they are added.
 */
using System.Drawing;

internal class TableCell : CellBase
{
	private ChildCollection paragraphs;
	private int colSpan;
	private Bounds margin;
	private Color backgroundColor = Color.White;
	private LineStyle style;
	private string text;
	private AlignmentSettings alignment = new AlignmentSettings();

	public ChildCollection Paragraphs
	{
		get
		{
			return paragraphs;
		}
		set
		{
			paragraphs = value;
		}
	}

	public int ColSpan
	{
		get
		{
			return colSpan;
		}
		set
		{
			colSpan = value;
		}
	}

	public Bounds Margin
	{
		get
		{
			return margin;
		}
		set
		{
			margin = value;
		}
	}

	public Color BackgroundColor
	{
		get
		{
			return backgroundColor;
		}
		set
		{
			backgroundColor = value;
		}
	}

	public LineStyle Style
	{
		get
		{
			return style;
		}
		set
		{
			style = value;
		}
	}

	public string Text
	{
		get
		{
			return text;
		}
		set
		{
			text = value;
		}
	}

	public AlignmentSettings Alignment
	{
		get
		{
			return alignment;
		}
		set
		{
			alignment = value;
		}
	}

	/// <summary>
	/// ChildCollection reads this on each add, so replacing Alignment affects later adds, and a
	/// null Alignment turns propagation off.
	/// </summary>
	public override AlignmentSettings GetParent()
	{
		return Alignment;
	}

	public TableCell()
	{
		Paragraphs = new ChildCollection(this);
	}
}
