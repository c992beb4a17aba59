/*
 * Turns profile items into search documents and sends them to Elasticsearch in bulk batches. Each
 * Add gathers evidence metadata, normalizes its string values and hands them to a SearchIndexer
 * reader. It then queues one BulkPageWriter per update part under the item's profile key. The
 * first time a key is seen, a model type is built at run time, the index is created, and the type
 * is cached. When the shared queue reaches its thresholds, or on Flush, the queue is swapped for
 * an empty one and its groups are sent while the caller waits.
 */
using Nest;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Fennetor.Core.Logging;
using Fennetor.Search.Elasticsearch.Runtime;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Registry;


public sealed class SearchIndexer2 : IProfileSession, IDisposable
{
	private const int DefaultIndexingLimitInByes = 5 * 1024 * 1024;
	private const int DefaultIndexingLimitInItems = 10 * 1000;
	private const int MinBodySizeToCompress = 2000;
	private const int BulkAttemptsLimit = 10;
	private const int IndexingLimitInUpdateParts = 5;
	/// <summary>
	/// Character limit for each update part. For example, a normalized 70,000-character string
	/// needs ceil(70000 / 32700) = 3 parts.
	/// </summary>
	private const int ElasticsearchChunkSymbolsLimit = 32700;

	internal ElasticsearchServerProcess server;
	private readonly Guid id;
	private readonly int caseId;
	private readonly SearchIndexer documentReader;
	private readonly ElasticClient client;

	/// <summary>
	/// Called by reflection from AddPart, with the model type built at run time as T. If the Exists
	/// call fails, the error is logged and no index is created.
	/// </summary>
	public void CreateIndexIfNotExists<T>(string indexName) where T : class
	{
		var existsResp = client.Indices.Exists(indexName);

		if (!existsResp.IsValid)
		{
			Log().LogError($"'IndexExists' return error: {existsResp.DebugInformation}");
			return;
		}

		if (existsResp.Exists)
			return;

		var createIndexResp = client.Indices.Create(indexName, SearchQueries.ConfigureIndex<T>);
		if (!createIndexResp.IsValid)
		{
			// If another caller created the index between the Exists check and Create, the call is
			// treated as success and nothing is logged.
			var isAlreadyExistsError = TextUtil.AreEqual("resource_already_exists_exception", createIndexResp.ServerError?.Error?.Type);
			if (isAlreadyExistsError)
				return;

			Log().LogError($"'CreateStandardIndex' return error: {createIndexResp.DebugInformation}");
		}
	}

	public SearchIndexer2(ElasticsearchServerProcess runtime, CrossCaseAlertStore alertStore = null)
	{
		server = runtime;
		client = server.Client;
		id = AppServices.CurrentSession.Guid();
		caseId = AppServices.CurrentSessionId;
		documentReader = new SearchIndexer(Log(), alertStore);
	}

	private readonly object IndexationLocker = new object();
	/// <summary>
	/// Caches the model type per profile key, so the type is built and the index created once per
	/// key. Two callers that both miss the key build and create it twice, and the already-exists
	/// check absorbs the second creation.
	/// </summary>
	private readonly IDictionary<string, TypeHolder> IndexedKeys = new Dictionary<string, TypeHolder>();
	/// <summary>
	/// Enqueue replaces this queue rather than clearing it. The limits are items, bytes and update
	/// parts.
	/// </summary>
	private ItemIndex Queue = new ItemIndex(DefaultIndexingLimitInItems, DefaultIndexingLimitInByes, IndexingLimitInUpdateParts);


	public Guid InstanceId
	{
		get { return id; }
	}

	public int ConcurrencyLevel
	{
		get { return caseId; }
	}

	private static IBasicLogger Log()
	{
		return AppServices.SecondaryStore;
	}

	public void Dispose()
	{
		if (server != null)
		{
			server.Dispose();
		}

		server = null;
	}

	public void AddKey(IProfileItemKeyAbstraction abstraction)
	{
		Add(abstraction, null);
	}

	public void AddItems(IDbFile element, IEnumerable<IArtifactMeta> tags)
	{
		Add((IProfileItemKeyAbstraction)element, tags);
	}

	public void Register(IItemBase element)
	{
		Add((IProfileItemKeyAbstraction)element, null);
	}

	private void Add(IProfileItemKeyAbstraction element, IEnumerable<IArtifactMeta> tags = null)
	{
		// Starts at 1, so an item without long strings still yields one part.
		var maxRequiredUpdates = 1;
		var documentMetadatums = EvidenceProvider.GetEvidence(element, tags)
			.Select(metadatum => CompressMetadatumIfNeeded(metadatum, ref maxRequiredUpdates))
			.ToList();

		// ToDictionary throws on duplicate keys, and Id is keyed as OriginalId.
		var documentMetadatumsByKey = documentMetadatums.ToDictionary(GetMetadatumKey);

		lock (IndexationLocker)
		{
			documentMetadatums.ForEach(metadatum => documentReader.AddItem(metadatum, element, documentMetadatumsByKey));
		}

		// One writer per part index. The part count is the largest count any string value needs.
		for (var i = 0; i < maxRequiredUpdates; i++)
		{
			AddPart(element, i, documentMetadatumsByKey);
		}
	}

	private static string GetMetadatumKey(Tuple<SearchProperty, Type, object> metadatum)
	{
		if (TextUtil.AreEqual(SearchProperty.Id.PropertyName(), metadatum.Item1.PropertyName()))
			return SearchProperty.OriginalId.PropertyName();

		return metadatum.Item1.PropertyName();
	}

	private void AddPart(IProfileItemKeyAbstraction element, int updatePartIndex, Dictionary<string, Tuple<SearchProperty, Type, object>> metadatumsByKey)
	{
		TypeHolder index;

		var keyString = SearchQueries.BuildProfileKey(InstanceId, element);

		bool isKnownKey;
		lock (IndexedKeys)
			isKnownKey = IndexedKeys.TryGetValue(keyString, out index);

		if (!isKnownKey)
		{
			// Waits up to 900000 ms (15 minutes). On timeout the part is dropped and the key is
			// not cached, so a later Add tries the setup again.
			if (!server.WaitForInitialization(900000))
			{
				Log().LogError("Search index is not ready. Mapping is not created");
				return;
			}

			var indexDocType = SearchQueries.BuildIndexName(element);

			var indexModelType = DynamicIndexTypeFactory.Instance.GetOrCreateIndexType(indexDocType, metadatumsByKey.Values, Log());

			// Reflection is needed because the model type exists only at run time.
			var createIndexMethod = typeof(SearchIndexer2).GetMethod("CreateIndexIfNotExists");

			var indexModelGenericMethod = createIndexMethod != null ? createIndexMethod.MakeGenericMethod(indexModelType) : null;
			if (indexModelGenericMethod != null)
				indexModelGenericMethod.Invoke(this, new object[] { keyString });

			index = new TypeHolder(indexModelType);
			// IndexedKeys is read and written here under its own lock, outside IndexationLocker.
			lock (IndexedKeys)
				IndexedKeys[keyString] = index;
		}

		var queue = BulkPageWriter.Create(index.GetTargetType(), ElasticsearchChunkSymbolsLimit);
		queue.LoadProperties(updatePartIndex, metadatumsByKey, Log());
		lock (IndexationLocker)
			Queue.Add(keyString, queue);

		// Runs outside the lock and only sends once the queue reaches its thresholds.
		this.Enqueue();
	}

	public void Flush()
	{
		lock (IndexationLocker)
			documentReader.Finish();

		// Passing true sends whatever is queued, regardless of thresholds.
		Enqueue(true);
	}

	private async Task Send(string indexName, IEnumerable<BulkPageWriter> documents)
	{
		var descriptor = new BulkDescriptor();
		documents.ForEach(d => d.BulkIndex(descriptor, indexName));

		BulkResponse response = null;

		// Retries run back to back with no delay. Only the last attempt disables direct streaming,
		// so the logged DebugInformation can include the request and response bodies.
		for (var attempt = 0; attempt < BulkAttemptsLimit; attempt++)
		{
			if (attempt == BulkAttemptsLimit - 1)
				descriptor = descriptor.RequestConfiguration(c => c.DisableDirectStreaming());

			response = await client.BulkAsync(descriptor)
				.ConfigureAwait(false);

			if (response.IsValid)
				return;
		}

		// After the final failure the batch is only logged and not raised.
		Log().LogError($"'Bulk' returns an error: {response.DebugInformation}");
	}

	public void Commit()
	{
	}

	public void Apply(IProfile profile)
	{
	}

	public void SetRange(int detailIndex, int caseItemIndex,
		KeyAbstractionType keyAbstractionType)
	{
	}

	private void Enqueue(bool canUnset = false)
	{
		if (canUnset || Queue.MeetsThresholds())
		{
			if (!server.WaitForInitialization(900000))
			{
				Log().LogError("Search index is not ready. Index is not stored");
				return;
			}

			ItemIndex queue;
			lock (IndexationLocker)
				queue = Interlocked.Exchange(ref Queue, new ItemIndex(DefaultIndexingLimitInItems,
					DefaultIndexingLimitInByes,
					IndexingLimitInUpdateParts));

			// Blocks the caller until every group's bulk request has finished.
			Task.WaitAll(queue.SelectGroups<Task>(Send));
		}
	}

	private static Tuple<SearchProperty, Type, object> CompressMetadatumIfNeeded(
		Tuple<SearchProperty, Type, object> metadatum, ref int maxRequiredUpdates)
	{
		if (metadatum.Item3 is string value)
		{
			// The part count comes from the normalized length, since that is the text that gets
			// indexed.
			var newValue = value.Normalize();
			maxRequiredUpdates = Math.Max(maxRequiredUpdates, (int)Math.Ceiling(newValue.Length / (double)ElasticsearchChunkSymbolsLimit));
			return Tuple.Create(metadatum.Item1, metadatum.Item2, (object)newValue);
		}

		return metadatum;
	}
}
