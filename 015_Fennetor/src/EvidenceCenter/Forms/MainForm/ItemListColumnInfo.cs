/*
 * Describes one item-list column whose value delegates take items of type T, and passes everything
 * to ItemListColumnInfoBase. The base receives only object-based delegates, so every constructor
 * runs each typed delegate through AdaptOrNull first. The string formatter already takes object
 * and is passed on unchanged. CreateIconColumn is a factory that builds a narrow, non-filling icon
 * column and then sets further properties on it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using EvidenceCenter.Ui.Controller.Filters;

namespace EvidenceCenter.Forms.MainForm
{
	/// <summary>
	/// Column with values as specified type
	/// </summary>
	public class ItemListColumnInfo<T> : ItemListColumnInfoBase
	{
		/// <summary>
		/// Tells nullable analysis that the result is non-null whenever func is non-null, so
		/// callers passing a real delegate get no warning.
		/// </summary>
		[return: NotNullIfNotNull("func")]
		private static Func<object, object?>? AdaptOrNull<TParam, TRes>(Func<TParam, TRes>? func)
		{
			// An absent delegate stays null rather than being wrapped, so the base still sees that
			// no delegate was given.
			if(func is null)
			{
				return null;
			}

			// The cast runs on each call, not when the wrapper is built. An argument that is not a
			// TParam throws InvalidCastException at that call.
			return param => func((TParam)param);
		}

		public ItemListColumnInfo(Guid uniqueKey, string headerText, string orderProperty, Func<T, object>? getValueByKeyAbstraction):
			base(uniqueKey, headerText, orderProperty, AdaptOrNull(getValueByKeyAbstraction))
		{
		}

		public ItemListColumnInfo(Guid uniqueKey, string headerText, string orderProperty, string category, Func<T, object>? getValueByKeyAbstraction) :
			base(uniqueKey, headerText, orderProperty, category, AdaptOrNull(getValueByKeyAbstraction))
		{
		}

		public ItemListColumnInfo(Guid uniqueKey, string headerText, bool isFillSizeMode, int minWidth, string orderProperty,
			Func<T, object>? getValueByKeyAbstraction) : base(uniqueKey,
			headerText,
			isFillSizeMode,
			minWidth,
			orderProperty,
			AdaptOrNull(getValueByKeyAbstraction))
		{
		}

		public ItemListColumnInfo(Guid uniqueKey,
			string headerText,
			bool isFillSizeMode,
			int minWidth,
			string orderProperty,
			Func<T, object>? getValueByKeyAbstraction,
			Func<T, object>? getValueForOrderByKeyAbstraction) : base(uniqueKey,
			headerText,
			isFillSizeMode,
			minWidth,
			orderProperty,
			AdaptOrNull(getValueByKeyAbstraction),
			AdaptOrNull(getValueForOrderByKeyAbstraction))
		{
		}

		public ItemListColumnInfo(Guid uniqueKey,
			string headerText,
			string orderProperty,
			Func<T, object>? getValueByKeyAbstraction,
			Func<T, object>? getValueForOrderByKeyAbstraction) : base(uniqueKey,
			headerText,
			orderProperty,
			AdaptOrNull(getValueByKeyAbstraction),
			AdaptOrNull(getValueForOrderByKeyAbstraction))
		{
		}

		public ItemListColumnInfo(Guid uniqueKey,
			string headerText,
			int minWidth,
			string orderProperty,
			Func<T, object>? getValueByKeyAbstraction,
			Func<T, object>? getValueForOrderByKeyAbstraction
			) : base(uniqueKey,
			headerText,
			minWidth,
			orderProperty,
			AdaptOrNull(getValueByKeyAbstraction),
			AdaptOrNull(getValueForOrderByKeyAbstraction))
		{
		}

		public ItemListColumnInfo(Guid uniqueKey,
			string headerText,
			bool isFillSizeMode,
			int minWidth,
			string orderProperty,
			Func<T, object>? getValueByKeyAbstraction,
			Func<T, object>? getValueForOrderByKeyAbstraction,
			Func<object?, string>? getStringValueByKeyAbstraction) : base(uniqueKey,
			headerText,
			isFillSizeMode,
			minWidth,
			orderProperty,
			AdaptOrNull(getValueByKeyAbstraction),
			AdaptOrNull(getValueForOrderByKeyAbstraction),
			getStringValueByKeyAbstraction)
		{
		}

		/// <summary>
		/// The ordering and string delegates default to null. A call that omits them reaches the
		/// base with null for both.
		/// </summary>
		public ItemListColumnInfo(Guid uniqueKey,
			string headerText,
			bool isFillSizeMode,
			int minWidth,
			string orderProperty,
			string category,
			Func<T, object>? getValueByKeyAbstraction,
			Func<T, object>? getValueForOrderByKeyAbstraction = null,
			Func<object?, string>? getStringValueByKeyAbstraction = null) : base(uniqueKey,
			headerText,
			isFillSizeMode,
			minWidth,
			orderProperty,
			category,
			AdaptOrNull(getValueByKeyAbstraction),
			AdaptOrNull(getValueForOrderByKeyAbstraction),
			getStringValueByKeyAbstraction)
		{
		}

		public static ItemListColumnInfo<T> CreateIconColumn(Guid uniqueKey,
			string headerText,
			string orderProperty,
			Func<T, object> getValueByKeyAbstraction,
			Func<T, object> getValueForOrderByKeyAbstraction,
			Func<object?, string>? getStringValueByKeyAbstraction = null,
			AtomicCriterionType filterType = AtomicCriterionType.All)
		{
			// Uses the eight-argument constructor with isFillSizeMode false and minWidth 16. The
			// column is excluded from the report exactly when no string formatter is given; for
			// example, passing only the value and order delegates yields IsExcludedFromReport
			// true.
			return new ItemListColumnInfo<T>(uniqueKey,
				headerText,
				false,
				16,
				orderProperty,
				getValueByKeyAbstraction,
				getValueForOrderByKeyAbstraction,
				getStringValueByKeyAbstraction)
			{
				IsIconColumn = true,
				IsExcludedFromReport = getStringValueByKeyAbstraction == null,
				FilterType = filterType
			};
		}
	}
}
