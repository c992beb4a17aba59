/*
 * Maps a drone key to four string search-profile entries (serial number, model, camera serial and
 * controller serial), yielded lazily in that order.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

internal class DroneProfileSource : IProfileItemProvider
{
    public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction key)
    {
        IDroneInfo drone = key as IDroneInfo;
        // Keys that are not drones, or null, produce an empty sequence.
        if (drone == null)
        {
            yield break;
        }

        // Values are passed through as read, so a null property becomes a null entry value.
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.SerialNumber, typeof(string), drone.SerialNumber);
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.ModelField, typeof(string), drone.Model);
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.CameraSerialNumber, typeof(string), drone.CameraSerialNumber);
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.ControllerSerialNumber, typeof(string), drone.ControllerSerialNumber);
    }
}
