/*
 * Keeps a cell's children in the order they were added. For cell items, documents and sample
 * records, it passes the owning cell's set alignment down to each item as it is added. Keys and
 * placeholders are stored without that step.
 */
using System.Collections;
using System.Collections.Generic;
using Document = Fennetor.Triage.Reports.Pdf.Document;

internal class ChildCollection : IEnumerable<object>, IEnumerable
{
	private List<object> items = new List<object>();
	private object owner;

	private AlignmentSettings GetAlignment()
	{
		return (owner as CellBase)?.GetParent();
	}

	public ChildCollection(object owner)
	{
		this.owner = owner;
	}

	/// <summary>
	/// Propagation happens only here, when the item is added, so later changes to the owner's
	/// alignment do not reach items already stored.
	/// </summary>
	public void Add(SheetCell item)
	{
		AlignmentSettings alignment = GetAlignment();
		if (alignment != null)
		{
			alignment.CopyFrom(item);
		}
		items.Add(item);
	}

	public void Add(Document item)
	{
		AlignmentSettings alignment = GetAlignment();
		if (alignment != null)
		{
			alignment.CopyFrom(item);
		}
		items.Add(item);
	}

	public void Add(SampleRecord item)
	{
		AlignmentSettings alignment = GetAlignment();
		if (alignment != null)
		{
			alignment.CopyFrom(item);
		}
		items.Add(item);
	}

	public void Add(ElementKey item)
	{
		items.Add(item);
	}

	public IEnumerator<object> GetEnumerator()
	{
		return (IEnumerator<object>)items.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return ((IEnumerable)items).GetEnumerator();
	}

	public void AddPlaceholder()
	{
		items.Add(new EmptyElement());
	}
}
