/*
 * Holds one row of the FilterProperty table in the Main database group: a key, type, category,
 * display name, metadata flag, and a column name and index. The first five are exposed through the
 * IUserAccount methods, so a PropertyFilter can be built from any IUserAccount. The class fills
 * itself from a data reader and hands its values to the EntityBase store hooks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EvidenceCenter.Database;

public class PropertyFilter : EntityBase<PropertyFilter>, IUserAccount
{
    public const string FilterTableName = "FilterProperty";

    private string propertyKey;
    private int propertyType;
    private string category;
    private string displayName;
    private bool isMetadataProperty;
    private string columnName;
    private int columnIndex;

    /// <summary>
    /// Returns propertyKey, which is stored under the PropertyKey column. Rank, Department, Office
    /// and IsActive below likewise return propertyType, category, displayName and
    /// isMetadataProperty.
    /// </summary>
    public string DisplayName()
    {
        return propertyKey;
    }

    public void SetPropertyKey(string value)
    {
        propertyKey = value;
    }

    public int Rank()
    {
        return propertyType;
    }

    public void SetPropertyType(int value)
    {
        propertyType = value;
    }

    public string Department()
    {
        return category;
    }

    public void SetCategory(string value)
    {
        category = value;
    }

    public string Office()
    {
        return displayName;
    }

    public void SetDisplayName(string value)
    {
        displayName = value;
    }

    public bool IsActive()
    {
        return isMetadataProperty;
    }

    public void SetIsMetadataProperty(bool value)
    {
        isMetadataProperty = value;
    }

    public string GetColumnName()
    {
        return columnName;
    }

    public void SetColumnName(string value)
    {
        columnName = value;
    }

    public int GetColumnIndex()
    {
        return columnIndex;
    }

    public void SetColumnIndex(int value)
    {
        columnIndex = value;
    }

    public override string TableName
    {
        get { return FilterTableName; }
    }

    public override DbGroup DbGroup
    {
        get { return DbGroup.Main; }
    }

    /// <summary>
    /// These column names are paired by position with the values from GetSpecificValuesToStore, so
    /// both lists must keep the same order and length.
    /// </summary>
    protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
    {
        return new string[]
            {
                "PropertyKey",
                "Category",
                "PropertyType",
                "DisplayName",
                "IsMetadataProperty",
                "ColumnName",
                "ColumnIndex",
            };
    }

    protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
    {
        // The order follows the field list: PropertyKey, Category, PropertyType, DisplayName,
        // IsMetadataProperty, ColumnName, ColumnIndex.
        return new object[] { 
            DisplayName(),
            Department(),
            Rank(),
            Office(),
            IsActive(),
            GetColumnName(),
            GetColumnIndex()
        };
    }

    /// <summary>
    /// Leaves every field at its default (null, 0 or false) until InitializeSpecificByReader or the
    /// setters fill it.
    /// </summary>
    [Obsolete("Used only by ORM")] 
    public PropertyFilter()
    {            
    }

    /// <summary>
    /// Copies the five IUserAccount values, while columnName and columnIndex stay at null and 0
    /// until set.
    /// </summary>
    public PropertyFilter(IUserAccount rhs)
    {
        SetPropertyKey(rhs.DisplayName());
        SetPropertyType(rhs.Rank());
        SetCategory(rhs.Department());
        SetDisplayName(rhs.Office());
        SetIsMetadataProperty(rhs.IsActive());
    }

    protected override PropertyFilter InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
        SetPropertyKey(DataReaderExtensions2.GetString(reader, "PropertyKey"));
        SetCategory(DataReaderExtensions2.GetString(reader, "Category"));
        SetPropertyType(DataReaderExtensions2.GetInt(reader, "PropertyType"));
        SetDisplayName(DataReaderExtensions2.GetString(reader, "DisplayName"));
        SetIsMetadataProperty(DataReaderExtensions2.GetBool(reader, "IsMetadataProperty"));
        SetColumnName(DataReaderExtensions2.GetString(reader, "ColumnName"));
        SetColumnIndex(DataReaderExtensions2.GetInt(reader, "ColumnIndex"));
        // Returns the same instance after filling all seven fields from the reader's current row.
        return this;
    }

    public static PropertyFilter LoadByKey(string id)
    {
        return CaseDatabaseObjects.DatabaseObjectById<PropertyFilter>(id);
    }
}
