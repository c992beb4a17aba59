/*
 * Holds a search's terms as one of four kinds, chosen by which constructor runs, and renders them
 * with Format through a quoting function supplied by the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class SearchTerms
{
	public SearchTerms()
	{
		this.kind = SearchTerms.TermsKind.Plain;
		this.name = "Properties_Terms_SearchResults";
	}

	public SearchTerms(string bstrName)
	{
		this.kind = SearchTerms.TermsKind.Plain;
		this.name = bstrName;
	}

	/// <summary>
	/// Null terms give Tagged, using the template; non-null terms give Joined, and the template is
	/// ignored.
	/// </summary>
	public SearchTerms(string bstrName, string bstrTextTemplate, IReadOnlyCollection<string> terms = null)
	{
		if (terms == null)
		{
			this.kind = SearchTerms.TermsKind.Tagged;
			this.template = bstrTextTemplate;
		}
		else
		{
			this.kind = SearchTerms.TermsKind.Joined;
			this.terms = terms;
		}
		this.name = bstrName;
	}

	/// <summary>
	/// Name stays null here; Format never reads it for this kind.
	/// </summary>
	public SearchTerms(IReadOnlyCollection<string> terms)
	{
		this.kind = SearchTerms.TermsKind.Selected;
		this.terms = terms;
	}

	public string Format(Func<string, string> bstrTermQuote)
	{
		switch (this.kind)
		{
			case SearchTerms.TermsKind.Plain:
				return bstrTermQuote(this.name);
			case SearchTerms.TermsKind.Tagged:
				// The quoted name acts as the format string and the template fills its
				// placeholder.
				return TextUtil.Format(bstrTermQuote(this.name), new object[] { this.template });
			case SearchTerms.TermsKind.Joined:
				// Terms {"a","b"} fill the placeholder as "a b".
				return TextUtil.Format(bstrTermQuote(this.name), new object[] { string.Join(" ", this.terms) });
			case SearchTerms.TermsKind.Selected:
				if (this.terms == null)
				{
					return string.Empty;
				}
				// Each term is quoted on its own; {"a","b"} gives quote(a), quote(b).
				return string.Join(", ", this.terms.Select(bstrTermQuote));
			default:
				throw new ArgumentOutOfRangeException();
		}
	}

	private readonly SearchTerms.TermsKind kind;

	private readonly string name;

	private readonly string template;

	private readonly IReadOnlyCollection<string> terms;

	private enum TermsKind
	{
		Plain,
		Tagged,
		Joined,
		Selected
	}
}
