/*
 * Serializable disk location. Physical = 0 is the default.
 */
using System;

namespace Fennetor.IO.Handles
{
    [Serializable]
    public enum DiskLocation
    {
        Physical = 0,
        Cloud = 1,
    }
}
