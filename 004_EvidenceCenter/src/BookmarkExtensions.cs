/*
 * Extension methods keep bookmark ids in a fixed slot array on rebuildable artifacts, where a
 * value of zero or less marks a slot as empty. Storing fills the lowest empty slot, while removing
 * and clearing set slots to zero, and all three call Rebuild after they change the array. The same
 * generated column names are used to queue inserts and to read the slots back, so array index
 * matches column order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fennetor.Core.Logging;

public static class BookmarkExtensions
{
	public const int DefaultFieldCount = 10;

	public const int StorageSlotCount = 10;

	public const string BookmarkIdPrefix = "BookmarkId";

	/// <summary>
	/// Each name is the prefix followed by its index, from 0 to DefaultFieldCount minus one.
	/// </summary>
	private readonly static string[] FieldNames = Enumerable.Range(0, DefaultFieldCount).Select((int index) => BookmarkIdPrefix + TextUtil.ToInvariantString(index)).ToArray();

	/// <summary>
	/// Each field name becomes a bracketed term followed by a plain term, and these are folded left
	/// into nested choices, so ten names give nine choice nodes.
	/// </summary>
	public static readonly ValueNode CompositeBookmarkKey = GetFieldNames().Select<string, ValueNode>((string name) => new SequenceExpression(new BracketedTerm(name), new PlainTerm(name, 0))).Aggregate((ValueNode left, ValueNode right) => new ChoiceExpression(left, right));

	private static ITaskLogger Logger => AppServices.SecondaryStore;

	public static IEnumerable<int> GetPositiveValues(this IRebuildable artifact)
	{
		return artifact.BookmarkIds.Where((int value) => value > 0);
	}

	public static bool IsArtifactWithValues(this IDbRecord record)
	{
		return record is IRebuildable artifact && HasPositiveValue(artifact);
	}

	public static bool HasPositiveValue(this IRebuildable artifact)
	{
		return GetPositiveValues(artifact).Any();
	}

	/// <summary>
	/// Returns true for an empty sequence, and a bookmarkId of zero or less never matches because
	/// only positive values are compared.
	/// </summary>
	public static bool AllContainValue(this IEnumerable<IRebuildable> artifacts, int bookmarkId)
	{
		return artifacts.All((IRebuildable artifact) => artifact.GetPositiveValues().Any((int value) => value == bookmarkId));
	}

	public static IRebuildable AsArtifact(object item)
	{
		return item as IRebuildable;
	}

	public static IReadOnlyCollection<IKeyAbstraction> ToArtifacts(this IEnumerable<IKeyAbstraction> items)
	{
		// Items that are not IRebuildable become null entries rather than being dropped, so the
		// count is kept.
		return items.Select<IKeyAbstraction, IRebuildable>(AsArtifact).ToList();
	}

	public static bool TryStoreBookmarkId(this IRebuildable artifact, int bookmarkId)
	{
		if (bookmarkId <= 0)
		{
			return false;
		}
		int length = artifact.BookmarkIds.Length;
		// Starting at length means no empty slot was found. Example: for [5,0,-1,0], storing 7
		// writes index 1, while storing 5 returns true with no change.
		int freeIndex = length;
		for (int i = 0; i < length; i++)
		{
			int value = artifact.BookmarkIds[i];
			if (value == bookmarkId)
			{
				return true;
			}
			if (value <= 0)
			{
				freeIndex = Math.Min(freeIndex, i);
			}
		}
		if (freeIndex < length)
		{
			artifact.BookmarkIds[freeIndex] = bookmarkId;
			artifact.Rebuild();
			return true;
		}
		((IBasicLogger)Logger).LogMessage($"No empty field to store Bookmark Id={bookmarkId} in artifact id={artifact.Id} type={(ushort)artifact.KeyAbstractionType}");
		return false;
	}

	/// <summary>
	/// Every copy of the id is zeroed, not just the first.
	/// </summary>
	public static bool RemoveBookmarkId(this IRebuildable artifact, int bookmarkId)
	{
		if (bookmarkId <= 0)
		{
			return false;
		}
		int removed = 0;
		int length = artifact.BookmarkIds.Length;
		for (int i = 0; i < length; i++)
		{
			if (artifact.BookmarkIds[i] == bookmarkId)
			{
				artifact.BookmarkIds[i] = 0;
				removed++;
			}
		}
		if (removed != 0)
		{
			artifact.Rebuild();
			return true;
		}
		return false;
	}

	public static void ClearValues(this IRebuildable artifact)
	{
		int num = artifact.BookmarkIds.Length;
		int num2 = 0;
		while (true)
		{
			if (num2 >= num)
			{
				artifact.Rebuild();
				break;
			}
			artifact.BookmarkIds[num2] = 0;
			num2++;
		}
	}

	public static string[] GetFieldNames()
	{
		return FieldNames;
	}

	public static void SaveArtifactToStore<T>(this T record, IDatabaseSession session) where T : IDbRecord
	{
		// The cast throws if the record is not IRebuildable.
		session.ModelHelper.QueueInsert(record, GetFieldNames(), ((IRebuildable)(object)record).BookmarkIds.Cast<object>());
	}

	public static void SaveDefaultArtifact<T>(this T artifact) where T : class, IRebuildable, IDbRecord
	{
		artifact.SaveArtifactToStore(AppServices.GetPrimaryFilter());
	}

	public static void ReadBookmarkIds<T>(this T artifact, IDataReader reader) where T : IRebuildable
	{
		// The old array is replaced only after every column is read, so a failed read leaves it
		// unchanged.
		int[] array = new int[StorageSlotCount];
		int i = 0;
		while (true)
		{
			if (i >= StorageSlotCount)
			{
				artifact.BookmarkIds = array;
				break;
			}
			array[i] = DataReaderExtensions2.GetInt(reader, GetFieldNames()[i]);
			i++;
		}
	}
}
