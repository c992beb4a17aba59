/*
 * Helpers for flag enums: ApplyFlag sets or clears bits through an int conversion, and VisitFlags
 * walks the enum's declared values in order up to a stop value, reporting whether each is set.
 */
using System;
using System.Linq;

public static class EnumExtensions3
{
	public static T ApplyFlag<T>(this T value, T flag, bool set) where T : struct
	{
		int result = Convert.ToInt32(value);
		int flagValue = Convert.ToInt32(flag);
		if (set)
		{
			result |= flagValue;
		}
		else
		{
			// Clearing masks out only the flag's bits, so 0b0110 with flag 0b0010 gives 0b0100.
			result &= ~flagValue;
		}
		return (T)(object)result;
	}

	public static void VisitFlags<T>(this T value, T stopAt, Action<T, bool> callback) where T : struct, IComparable
	{
		FlagVisitor<T> visitor = new FlagVisitor<T>
		{
			Value = stopAt,
			Callback = callback,
			Target = value
		};
		// Values come in Enum.GetValues order, and TakeWhile skips stopAt and every value after
		// it.
		EnumerableExtensions.ForEach(Enum.GetValues(typeof(T)).Cast<T>().TakeWhile(new Func<T, bool>(visitor.IsDifferentFrom)), new Action<T>(visitor.InvokeWithFlag));
	}

	private sealed class FlagVisitor<T> where T : struct, IComparable
	{
		public T Value;

		public Action<T, bool> Callback;

		public T Target;

		internal bool IsDifferentFrom(T item)
		{
			return item.CompareTo(Value) != 0;
		}

		internal void InvokeWithFlag(T item)
		{
			Callback(item, ((Enum)(object)Target).HasFlag((Enum)(object)item));
		}
	}
}
