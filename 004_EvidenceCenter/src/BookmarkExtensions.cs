using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fennetor.Core.Logging;

/// <summary>
/// Extension helpers for the bookmark-id slots on an IRebuildable; a slot holding zero or less
/// counts as empty.
/// </summary>
public static class BookmarkExtensions
{
	public const int DefaultFieldCount = 10;

	public const int StorageSlotCount = 10;

	public const string BookmarkIdPrefix = "BookmarkId";

	private readonly static string[] FieldNames = Enumerable.Range(0, DefaultFieldCount).Select((int index) => BookmarkIdPrefix + TextUtil.ToInvariantString(index)).ToArray();

	public static readonly ValueNode CompositeBookmarkKey = GetFieldNames().Select<string, ValueNode>((string name) => new SequenceExpression(new BracketedTerm(name), new PlainTerm(name, 0))).Aggregate((ValueNode left, ValueNode right) => new ChoiceExpression(left, right));

	private static ITaskLogger Logger => AppServices.SecondaryStore;

	public static IEnumerable<int> GetPositiveValues(this IRebuildable A_0)
	{
		return A_0.BookmarkIds.Where((int value) => value > 0);
	}

	public static bool IsArtifactWithValues(this IDbRecord A_0)
	{
		return A_0 is IRebuildable artifact && HasPositiveValue(artifact);
	}

	public static bool HasPositiveValue(this IRebuildable A_0)
	{
		return GetPositiveValues(A_0).Any();
	}

	public static bool AllContainValue(this IEnumerable<IRebuildable> A_0, int A_1)
	{
		return A_0.All((IRebuildable artifact) => artifact.GetPositiveValues().Any((int value) => value == A_1));
	}

	public static IRebuildable AsArtifact(object A_0)
	{
		return A_0 as IRebuildable;
	}

	public static IReadOnlyCollection<IKeyAbstraction> ToArtifacts(this IEnumerable<IKeyAbstraction> A_0)
	{
		return A_0.Select<IKeyAbstraction, IRebuildable>(AsArtifact).ToList();
	}

	/// <summary>
	/// Returns true if the id is already present or was written; ids of zero or less are refused.
	/// Nothing changes when no slot is free, and the miss is only logged.
	/// </summary>
	public static bool TryStoreBookmarkId(this IRebuildable A_0, int A_1)
	{
		if (A_1 <= 0)
		{
			return false;
		}
		int length = A_0.BookmarkIds.Length;
		int freeIndex = length;
		// The whole array is scanned before writing so an id already present in a later slot is
		// not stored twice.
		for (int i = 0; i < length; i++)
		{
			int value = A_0.BookmarkIds[i];
			if (value == A_1)
			{
				return true;
			}
			if (value <= 0)
			{
				// Keeps the lowest empty index, so with slots {5, 0, 0} a new id lands in slot 1.
				freeIndex = Math.Min(freeIndex, i);
			}
		}
		if (freeIndex < length)
		{
			A_0.BookmarkIds[freeIndex] = A_1;
			// Rebuild runs only after a write, so an unchanged artifact is not rebuilt.
			A_0.Rebuild();
			return true;
		}
		((IBasicLogger)Logger).LogMessage($"No empty field to store Bookmark Id={A_1} in artifact id={A_0.Id} type={(ushort)A_0.KeyAbstractionType}");
		return false;
	}

	public static bool RemoveBookmarkId(this IRebuildable A_0, int A_1)
	{
		if (A_1 <= 0)
		{
			return false;
		}
		int removed = 0;
		int length = A_0.BookmarkIds.Length;
		// Every matching slot is zeroed, not just the first, so duplicate entries are all cleared.
		for (int i = 0; i < length; i++)
		{
			if (A_0.BookmarkIds[i] == A_1)
			{
				A_0.BookmarkIds[i] = 0;
				removed++;
			}
		}
		if (removed != 0)
		{
			A_0.Rebuild();
			return true;
		}
		return false;
	}

	public static void ClearValues(this IRebuildable A_0)
	{
		int num = A_0.BookmarkIds.Length;
		int num2 = 0;
		while (true)
		{
			if (num2 >= num)
			{
				A_0.Rebuild();
				break;
			}
			A_0.BookmarkIds[num2] = 0;
			num2++;
		}
	}

	public static string[] GetFieldNames()
	{
		return FieldNames;
	}

	public static void SaveArtifactToStore<T>(this T A_0, IDatabaseSession A_1) where T : IDbRecord
	{
		A_1.ModelHelper.QueueInsert(A_0, GetFieldNames(), ((IRebuildable)(object)A_0).BookmarkIds.Cast<object>());
	}

	public static void SaveDefaultArtifact<T>(this T A_0) where T : class, IRebuildable, IDbRecord
	{
		A_0.SaveArtifactToStore(AppServices.GetPrimaryFilter());
	}

	public static void ReadBookmarkIds<T>(this T A_0, IDataReader A_1) where T : IRebuildable
	{
		// Always reads StorageSlotCount columns; the names come from FieldNames, built from
		// DefaultFieldCount, so the two counts must stay equal or the lookup goes out of range.
		int[] array = new int[StorageSlotCount];
		int i = 0;
		while (true)
		{
			if (i >= StorageSlotCount)
			{
				A_0.BookmarkIds = array;
				break;
			}
			array[i] = DataReaderExtensions2.GetInt(A_1, GetFieldNames()[i]);
			i++;
		}
	}
}
