/*
 * Registers a fixed set of device properties (maker, model, software version, creation time and
 * GPS position), each as a Resource keyed by its name. The static constructor fills the dictionary
 * once, and Get and AllProperties only read it.
 */
using System.Collections.Generic;
using System.Linq;

public static class DeviceProperties
{
    public const string DeviceMaker = "DeviceMaker";
    public const string DeviceModel = "DeviceModel";
    public const string SoftwareVersion = "SoftwareVersion";
    public const string CreationTimeUtc = "CreationTimeUtc";
    public const string Latitude = "Latitude";
    public const string Longitude = "Longitude";
    public const string Altitude = "Altitude";

    private static string GetResourceNameFromPropertyName(string propertyName)
    {
        // For example, "SoftwareVersion" gives "SoftwareVersionProperty".
        return propertyName + "Property";
    }

    private static readonly IDictionary<string, Resource> AllPropertiesByName = new Dictionary<string, Resource>();

    /// <summary>
    /// Static initializers run in text order, so the dictionary must be declared above this line.
    /// Distinct is deferred, so later enumeration sees the entries the constructor adds.
    /// </summary>
    public static IEnumerable<Resource> AllProperties = AllPropertiesByName.Values.Distinct();


    static DeviceProperties()
    {
        AllPropertiesByName.Add(DeviceMaker, new Resource(DeviceMaker, "MakeProperty", AcquisitionMode.String));
        AllPropertiesByName.Add(DeviceModel, new Resource(DeviceModel, "ModelProperty", AcquisitionMode.String));
        AllPropertiesByName.Add(SoftwareVersion, new Resource(SoftwareVersion, GetResourceNameFromPropertyName(SoftwareVersion), AcquisitionMode.String));
        AllPropertiesByName.Add(CreationTimeUtc, new Resource(CreationTimeUtc, CreationTimeUtc, AcquisitionMode.DateTime2));


        AllPropertiesByName.Add(Latitude, new Resource(Latitude, "GPSLatitudeProperty", AcquisitionMode.String));
        AllPropertiesByName.Add(Longitude, new Resource(Longitude, "GPSLongitudeProperty", AcquisitionMode.String));
        AllPropertiesByName.Add(Altitude, new Resource(Altitude, "GPSAltitudeProperty", AcquisitionMode.Double2));
    }

    public static Resource Get(string property)
    {
        Resource foundProperty;
        // An unknown name yields the default Resource rather than an exception, while a null name
        // makes the dictionary throw.
        AllPropertiesByName.TryGetValue(property, out foundProperty);
        return foundProperty;
    }

}
