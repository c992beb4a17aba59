/*
 * Describes one table column: its position, name, CLR type, default value, and primary-key and
 * not-null flags. All of these are plain settable properties with no validation.
 */
using System;

public sealed class ColumnInfo
{
    private int ordinal;

    private string columnName;

    private Type type;

    private object defaultValue;

    private bool isPrimaryKey;

    private bool isNotNull;

    /// <summary>
    /// No range is enforced, so zero, negative and duplicate ordinals are all accepted as given.
    /// </summary>
    public int Ordinal
    {
        get
        {
            return ordinal;
        }

        set
        {
            ordinal = value;
        }
    }

    public string ColumnName
    {
        get
        {
            return columnName;
        }

        set
        {
            columnName = value;
        }
    }

    public Type Type
    {
        get
        {
            return type;
        }

        set
        {
            type = value;
        }
    }

    public object DefaultValue
    {
        get
        {
            return defaultValue;
        }

        set
        {
            defaultValue = value;
        }
    }

    public bool IsPrimaryKey
    {
        get
        {
            return isPrimaryKey;
        }

        set
        {
            isPrimaryKey = value;
        }
    }

    public bool IsNotNull
    {
        get
        {
            return isNotNull;
        }

        set
        {
            isNotNull = value;
        }
    }

    /// <summary>
    /// DefaultValue starts as an empty string rather than null, whatever Type is later set to.
    /// Ordinal stays 0, Type stays null, and both flags stay false until they are assigned.
    /// </summary>
    public ColumnInfo(string columnName)
    {
        ColumnName = columnName;
        DefaultValue = string.Empty;
    }
}
