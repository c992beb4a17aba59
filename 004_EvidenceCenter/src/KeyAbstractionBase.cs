/*
 * Base for types that turn a byte span into key abstractions and expose their column ids and
 * values. Subclasses supply the single-abstraction factory, the columns, the values and copies.
 */
using System;
using System.Collections.Generic;
using ForensicCarver.KeyAbstractions.Data;
using EvidenceCenter.Base.Time;

public abstract class KeyAbstractionBase
{
	[NonSerialized]
	internal string Label;

	public bool IsEnabled { get; set; } = true;

	protected abstract IKeyAbstraction CreateAbstraction(byte[] data, long offset, long length);

	public virtual IEnumerable<IKeyAbstraction> CreateAbstractions(byte[] data, long offset, long length)
	{
		// Each call re-enables the instance, then wraps the one abstraction from CreateAbstraction
		// in a one-element array.
		IsEnabled = true;
		return new IKeyAbstraction[1] { CreateAbstraction(data, offset, length) };
	}

	public abstract IEnumerable<ColumnId> GetColumnIds();

	protected abstract IEnumerable<object> GetValues();

	public abstract KeyAbstractionBase CreateCopy();

	/// <summary>
	/// Null, empty strings and DateTimes that TimeFormatHelper.IsDefault accepts count as empty.
	/// Any other value, including 0, does not.
	/// </summary>
	public bool IsEmptyValue(object value)
	{
		if (value == null)
		{
			return true;
		}
		if (value is string text && string.IsNullOrEmpty(text))
		{
			return true;
		}
		if (value is DateTime time && TimeFormatHelper.IsDefault(time))
		{
			return true;
		}
		return false;
	}
}
