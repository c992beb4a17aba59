/*
 * Holds an optional vertical and horizontal alignment for a cell. It can push the values that are
 * set onto another cell's settings, and it can turn them into QuestPDF container calls. A null
 * value means unset, so it is neither copied nor applied, and unset values never overwrite a
 * target's own.
 */
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;

internal class AlignmentSettings
{
	private VerticalAlignment? verticalAlignment;
	private HorizontalAlignment? horizontalAlignment;

	public VerticalAlignment? GetVerticalAlignment()
	{
		return verticalAlignment;
	}

	public void SetVerticalAlignment(VerticalAlignment? value)
	{
		verticalAlignment = value;
	}

	public HorizontalAlignment? GetHorizontalAlignment()
	{
		return horizontalAlignment;
	}

	public void SetHorizontalAlignment(HorizontalAlignment? value)
	{
		horizontalAlignment = value;
	}

	/// <summary>
	/// Values flow from this instance into the target cell's settings. A target that is not a
	/// CellBase, or whose GetParent returns null, is left untouched.
	/// </summary>
	public void CopyFrom(object target)
	{
		AlignmentSettings targetAlignment = (target as CellBase)?.GetParent();
		if (targetAlignment == null)
		{
			return;
		}
		VerticalAlignment? vertical = GetVerticalAlignment();
		if (vertical.HasValue)
		{
			targetAlignment.SetVerticalAlignment(GetVerticalAlignment());
		}
		HorizontalAlignment? horizontal = GetHorizontalAlignment();
		if (horizontal.HasValue)
		{
			targetAlignment.SetHorizontalAlignment(GetHorizontalAlignment());
		}
	}

	/// <summary>
	/// Horizontal alignment is applied first and vertical alignment wraps that result. If neither
	/// is set, the input container comes back unchanged.
	/// </summary>
	public IContainer ApplyAlignment(IContainer container)
	{
		IContainer result = container;
		HorizontalAlignment? horizontal = GetHorizontalAlignment();
		if (horizontal.HasValue)
		{
			switch (GetHorizontalAlignment().Value)
			{
			case HorizontalAlignment.Left:
				result = container.AlignLeft();
				break;
			case HorizontalAlignment.Center:
				result = container.AlignCenter();
				break;
			case HorizontalAlignment.Right:
				result = container.AlignRight();
				break;
			}
		}
		VerticalAlignment? vertical = GetVerticalAlignment();
		if (vertical.HasValue)
		{
			switch (GetVerticalAlignment().Value)
			{
			case VerticalAlignment.Top:
				result = result.AlignTop();
				break;
			case VerticalAlignment.Middle:
				result = result.AlignMiddle();
				break;
			case VerticalAlignment.Bottom:
				result = result.AlignBottom();
				break;
			}
		}
		return result;
	}
}
