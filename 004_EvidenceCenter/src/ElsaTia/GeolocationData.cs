using System;

namespace ElsaTia
{
    /// <summary>
    /// A location record kept in a backup image's manifest.
    /// </summary>
    [Serializable]
    public class GeolocationData
    {
    }
}
