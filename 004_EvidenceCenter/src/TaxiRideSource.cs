/*
 * Flattens a taxi ride key into nine string-typed search items covering the car, the driver, the
 * license and both addresses. Because GetItems is an iterator, the cast runs only once enumeration
 * starts, and each property is read only when its item is requested.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

internal sealed class TaxiRideSource : IProfileItemProvider
{
	public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction key)
	{
		ITaxiRideEntry ride = key as ITaxiRideEntry;
		// Other key kinds produce an empty sequence.
		if (ride == null)
		{
			yield break;
		}
		// All nine values, the driver picture included, are declared as strings, so consumers
		// receive them as text.
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.CarColor, typeof(string), ride.CarColor);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.CarModel, typeof(string), ride.CarModel);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.CarNumber, typeof(string), ride.CarNumber);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.DriverName, typeof(string), ride.DriverName);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.DriverPhone, typeof(string), ride.DriverPhone);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.DriverPicture, typeof(string), ride.DriverPicture);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.LicenseNumber, typeof(string), ride.LicenseNumber);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.DestinationAddress, typeof(string), ride.DestinationAddress);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.PickupAddress, typeof(string), ride.PickupAddress);
	}
}
