/*
 * Keeps an ordered list of case items and converts it to and from a '#'-separated string of
 * ArtifactLocator values. Summary writes only the ArtifactLocator items. Parse splits the text,
 * parses each part and drops any part that parses to null.
 */
using System.Collections.Generic;
using System.Linq;

public class PropertyChain : ISourceCatalog
{
	internal PropertyChain()
	{
	}

	internal PropertyChain(ISourceCatalog source)
	{
		this.items.AddRange(source.Items);
	}

	public PropertyChain(IEnumerable<ArtifactLocator> locators)
	{
		this.items.AddRange(locators);
	}

	public IReadOnlyCollection<ICaseItemInfo> Items => items;

	/// <summary>
	/// First and Last return null when the list is empty.
	/// </summary>
	public ICaseItemInfo Last()
	{
		return System.Linq.Enumerable.LastOrDefault(Items);
	}

	public void Add(ICaseItemInfo item)
	{
		this.items.Add(item);
	}

	public ICaseItemInfo First()
	{
		return System.Linq.Enumerable.FirstOrDefault(Items);
	}

	public string Summary()
	{
		char c = '#';
		return string.Join(c.ToString(), from o in this.Items.OfType<ArtifactLocator>()
			select o.Serialize());
	}

	internal static PropertyChain Parse(string value)
	{
		if (value == null)
		{
			return null;
		}
		return new PropertyChain(from o in System.Linq.Enumerable.Select(ArtifactLocator.SplitOnDelimiter(value, '#'), ArtifactLocator.Parse)
			where o != null
			select o);
	}

	private readonly List<ICaseItemInfo> items = new List<ICaseItemInfo>();
}
