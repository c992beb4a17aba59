namespace EvidenceCenter.Base;

/// <summary>
/// Taxi ride: car, driver and both addresses; the two geolocation ids are zero when the ride has
/// no location.
/// </summary>
public interface ITaxiRideEntry : IProfileItemKeyAbstraction
{
    string CarColor { get; }

    string CarModel { get; }

    string CarNumber { get; }

    string DriverName { get; }

    string DriverPhone { get; }

    string DriverPicture { get; }

    string LicenseNumber { get; }

    string DestinationAddress { get; }

    string PickupAddress { get; }

    int DestinationGeolocationDataId { get; }

    int PickupGeolocationDataId { get; }
}
