using System;
using System.ComponentModel.DataAnnotations.Schema;

/// <summary>
/// Names the database table a record class is read from.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class TableNameAttribute : TableAttribute
{
    public TableNameAttribute(string name) : base(name)
    {
    }
}
