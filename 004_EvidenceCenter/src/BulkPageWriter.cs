/*
 * Two cooperating pieces work against Elasticsearch through NEST. BulkPageWriter keeps one
 * instance of a runtime document type and reuses it for every page. LoadProperties fills that
 * instance from named values, with long strings cut into pageSize-sized slices by page number, and
 * BulkIndex then adds it to a bulk request through a generic call made by reflection.
 * KeywordExtractor scrolls every document in indices matching "bec_*" and holds all the hits in
 * memory. It then fetches term vectors for each hit and gathers the distinct terms into a sorted
 * set, reporting progress as it goes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Fennetor.Core.Logging;
using Fennetor.Search.Elasticsearch.Runtime;
using Nest;

internal class BulkPageWriter
{
	private BulkPageWriter(object document, int pageSize)
	{
		this.document = document;
		this.pageSize = pageSize;
	}

	/// <summary>
	/// Activator.CreateInstance needs a parameterless constructor on documentType and throws
	/// without one.
	/// </summary>
	public static BulkPageWriter Create(Type documentType, int pageSize)
	{
		return new BulkPageWriter(Activator.CreateInstance(documentType), pageSize);
	}

	public void BulkIndex(BulkDescriptor descriptor, string indexName)
	{
		// NEST's Index<T> needs the concrete type at compile time, so the public Index method is
		// closed over the runtime type of the document; if it is not found, nothing is added to
		// the descriptor.
		MethodInfo method = typeof(BulkPageWriter).GetMethod("Index")?.MakeGenericMethod(new Type[] { this.document.GetType() });
		if (method == null)
		{
			return;
		}
		method.Invoke(this, new object[] { descriptor, indexName, this.document });
	}

	public void Index<T>(BulkDescriptor descriptor, string indexName, T obj) where T : class
	{
		descriptor.Index<T>((BulkIndexDescriptor<T> f) => f.Index(indexName).Document(obj));
	}

	/// <summary>
	/// Call this before BulkIndex for each page, so the shared document holds that page's slice of
	/// each value.
	/// </summary>
	public void LoadProperties(int page, Dictionary<string, Tuple<SearchProperty, Type, object>> values, IBasicLogger logger)
	{
		PropertyInfo[] properties = this.document.GetType().GetProperties();
		int num = 0;
		while (num < properties.Length)
		{
			PropertyInfo propertyInfo = properties[num];
			Tuple<SearchProperty, Type, object> tuple;
			object obj;
			// Only properties whose names are keys in values are touched, and only when the page
			// has a value for them.
			if (values.TryGetValue(propertyInfo.Name, out tuple) && TryGetPageValue(tuple, page, out obj))
			{
				try
				{
					SetPropertyValue(propertyInfo, obj);
				}
				catch
				{
					// A failed assignment is logged and skipped, so the remaining properties are
					// still set.
					logger.LogError(string.Format("Cannot set value '{0}' to field '{1}'", obj, propertyInfo.Name), Array.Empty<object>());
				}
			}
			num++;
		}
	}

	private bool TryGetPageValue(Tuple<SearchProperty, Type, object> entry, int page, out object result)
	{
		SearchProperty property = entry.Item1;
		object item = entry.Item3;
		// Extended properties are not sliced, so the whole value is returned for every page.
		if (property.IsExtended())
		{
			result = item;
			return true;
		}
		string text = item as string;
		// A null, empty or non-string value counts as a single page: it is returned for page 0 and
		// not at all for later pages.
		if (string.IsNullOrEmpty(text))
		{
			if (page != 0)
			{
				result = null;
				return false;
			}
			result = item;
			return true;
		}
		int num = page * this.pageSize;
		// With pageSize 100 and a 250-character text, page 2 starts at 200 and takes Min(100, 50)
		// = 50 characters, while page 3 gives -50 and returns false.
		int num2 = Math.Min(this.pageSize, text.Length - num);
		if (num2 <= 0)
		{
			result = null;
			return false;
		}
		result = text.Substring(num, num2);
		return true;
	}

	private void SetPropertyValue(PropertyInfo property, object value)
	{
		Type propertyType = property.PropertyType;
		// Non-string values bound for a string property are turned into text with ToString, and
		// null stays null.
		if (typeof(string) == propertyType && !(value is string))
		{
			value = value?.ToString();
		}
		property.SetValue(this.document, value);
		string text = value as string;
		// PageIndex adds up the length of every string assigned, across all pages and properties.
		this.PageIndex = this.PageIndex + (text != null ? text.Length : 0);
	}

	public int PageIndex { get; private set; }

	private readonly object document;

	private readonly int pageSize;
}

public static class KeywordExtractor
{
	private static ITaskLogger Logger
	{
		get
		{
			return AppServices.SecondaryStore;
		}
	}

	public static SortedSet<string> ExtractKeywords(IProgressSink progress)
	{
		return SafeInvoker.Get(() => KeywordExtractor.CollectKeywords(progress), new SortedSet<string>(), null, null);
	}

	private static void ReportProgress(IProgressSink progress, double percent)
	{
		progress.FireProgress("KeyDictionaryExtractorTask", (int)(percent % 100.0));
	}

	private static SortedSet<string> CollectKeywords(IProgressSink progress)
	{
		ElasticsearchServerProcess process = ProfileWorkQueue.GetElasticsearchProcess();
		ElasticClient client = process.Client;
		List<IHit<object>> hits = new List<IHit<object>>();
		SortedSet<string> keywords = new SortedSet<string>();
		ReportProgress(progress, 5.0);
		if (!process.WaitForInitialization(900000))
		{
			Logger.LogError("Wait Elasticsearch server return false", Array.Empty<object>());
			return keywords;
		}
		ReportProgress(progress, 10.0);
		// Elasticsearch keeps the scroll context open for ScrollTimeout between requests and
		// returns up to PageSize hits per request.
		ISearchResponse<object> searchResponse = client.Search<object>((SearchDescriptor<object> s) => s.Index("bec_*").From(0).Take(PageSize).MatchAll().Scroll(ScrollTimeout));
		if (!searchResponse.IsValid || string.IsNullOrEmpty(searchResponse.ScrollId))
		{
			Logger.LogError("Keyword extraction: 'Initial Search' returned an error: " + searchResponse.DebugInformation, Array.Empty<object>());
			return keywords;
		}
		if (searchResponse.Documents.Any())
		{
			hits.AddRange(searchResponse.HitsMetadata.Hits);
		}
		string scrollId = searchResponse.ScrollId;
		while (true)
		{
			ISearchResponse<object> scrollResponse = client.Scroll<object>(ScrollTimeout, scrollId, null);
			if (!scrollResponse.IsValid)
			{
				Logger.LogError("Keyword extraction: 'Scroll' returned an error: " + scrollResponse.DebugInformation, Array.Empty<object>());
				return keywords;
			}
			// An empty page marks the end of the scroll.
			if (!scrollResponse.HitsMetadata.Hits.Any())
			{
				break;
			}
			hits.AddRange(scrollResponse.HitsMetadata.Hits);
			scrollId = scrollResponse.ScrollId;
		}
		ReportProgress(progress, 20.0);
		long processed = 0L;
		foreach (IHit<object> hit in hits)
		{
			// Only the term keys are used, so payloads, statistics, offsets and positions are
			// switched off to keep each response small.
			TermVectorsResponse response = client.TermVectors<object>((TermVectorsDescriptor<object> t) => t.Index(hit.Index).Id(hit.Id).Fields("*").Payloads(false).TermStatistics(false).FieldStatistics(false).Offsets(false).Positions(false));
			if (!response.IsValid)
			{
				Logger.LogError("Keyword extraction: 'TermVectors' returned an error: " + response.DebugInformation, Array.Empty<object>());
				// Any failed request returns the keywords gathered up to that point.
				return keywords;
			}
			foreach (KeyValuePair<Field, TermVector> vector in response.TermVectors)
			{
				foreach (KeyValuePair<string, TermVectorTerm> term in vector.Value.Terms)
				{
					keywords.Add(term.Key);
				}
			}
			// Hits scale linearly from 20 to 100, so with 200 hits the hit with processed = 100
			// reports 20 + 100 * 80 / 200 = 60.
			ReportProgress(progress, (double)(20L + processed++ * 80L / hits.Count));
		}
		ReportProgress(progress, 100.0);
		return keywords;
	}

	private const int PageSize = 10000;

	private const string ScrollTimeout = "2m";
}
