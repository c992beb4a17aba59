using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

/// <summary>
/// The data types of the profiles a case can hold, read once from DataTypes.xml beside the
/// program (an array of DataTypeInfo elements, each with its id and data-type attributes). No
/// file gives no data types.
/// </summary>
public static class RecordSource
{
    public const string FileName = "DataTypes.xml";

    private static readonly Lazy<IReadOnlyList<DataTypeInfo>> Records = new Lazy<IReadOnlyList<DataTypeInfo>>(Load);

    /// <summary>The data types in file order; hidden ones only when includeHidden is set.</summary>
    public static IEnumerable<DataTypeInfo> GetDataTypes(bool includeHidden)
    {
        return Records.Value.Where(record => includeHidden || !record.IsHidden);
    }

    /// <summary>The data type with that id, or null.</summary>
    public static DataTypeInfo FindById(int id)
    {
        return Records.Value.FirstOrDefault(record => record.Id == id);
    }

    private static IReadOnlyList<DataTypeInfo> Load()
    {
        string path = Path.Combine(Fennetor.IO.Path.ApplicationExecutableFolder, FileName);
        if (!File.Exists(path))
        {
            return new DataTypeInfo[0];
        }
        var serializer = new XmlSerializer(typeof(DataTypeInfo[]), new XmlRootAttribute("DataTypes"));
        using (FileStream stream = File.OpenRead(path))
        {
            return (DataTypeInfo[])serializer.Deserialize(stream);
        }
    }
}
