/*
 * Marks a field or property as a mapped column, extending ColumnAttribute with storage,
 * primary-key and nullability settings held in plain settable properties.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class BackingFieldColumnAttribute : ColumnAttribute
{
    private string storage;

    private bool isPrimaryKey;

    /// <summary>
    /// Defaults to true, so a column stays nullable unless CanBeNull is set to false.
    /// </summary>
    private bool canBeNull = true;

    /// <summary>
    /// When no name is passed, the compiler supplies the name of the member the attribute is
    /// applied to.
    /// </summary>
    public BackingFieldColumnAttribute([CallerMemberName] string name = "") : base(BackingFieldColumnAttribute.GetColumnName(name))
	{
	}

	private static string GetColumnName(string name)
	{
		return name;
	}

	public string Storage
	{
		get
		{
			return this.storage;
		}
		set
		{
			this.storage = value;
		}
	}

	public bool IsPrimaryKey
	{
		get
		{
			return this.isPrimaryKey;
		}
		set
		{
			this.isPrimaryKey = value;
		}
	}

	public bool CanBeNull
	{
		get
		{
			return this.canBeNull;
		}
		set
		{
			this.canBeNull = value;
		}
	}
}
