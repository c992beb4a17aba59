/*
 * Describes a disk by display name, phone number and string-keyed properties.
 */
using System.Collections.Generic;

namespace Fennetor.Core.DataModel.Disk
{
    public interface IDiskInformation
    {
        string DisplayName { get; }

        string PhoneNumber { get; }

        IDictionary<string, string> Properties { get; }
    }
}
