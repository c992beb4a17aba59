/*
 * Reports the licenses found, the one that matched and the licensing status. Refresh returns a new
 * LicensingStatus, which can be compared with the LicensingStatus property.
 */
using System.Collections.Generic;
using Fennetor.Core.License;
using EvidenceCenter.Launcher.Model;
using EvidenceCenter.Launcher.Protection;

namespace EvidenceCenter.Launcher.Licensing
{
    public interface IInformation
    {
        IReadOnlyList<string> AllFoundLicenses { get; }
        string MatchedLicense { get; }
        LicensingStatus LicensingStatus { get; }

        LicensingStatus Refresh();
    }
}
