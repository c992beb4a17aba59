using System.Globalization;
using EvidenceCenter.Base.Geolocation;

/// <summary>
/// One point of the exported map: its number on the map, its coordinates (latitude and longitude
/// as invariant text, the two name slots of the record), the description of the place and the item
/// the point belongs to. A map point has no e-mail or phone.
/// </summary>
public sealed class PointEntry : IContactRecord
{
    public PointEntry(int index, IGeolocationData point, IKeyAbstraction owner)
    {
        Id = index;
        Geolocation = point;
        Owner = owner;
    }

    public int Id { get; }

    public string FirstName => Geolocation?.Latitude?.ToString(CultureInfo.InvariantCulture);

    public string LastName => Geolocation?.Longitude?.ToString(CultureInfo.InvariantCulture);

    public string Email => null;

    public string Phone => null;

    public string Address => Geolocation?.Description;

    public KeyAbstractionType Kind => Owner?.KeyAbstractionType ?? default(KeyAbstractionType);

    public IGeolocationData Geolocation { get; }

    public IKeyAbstraction Owner { get; }
}
