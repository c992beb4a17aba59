/*
 * Supplies "v5.3" as the version prefix used by FlightLogProfileBase's directory and file checks.
 */
using EvidenceCenter.DataModel.Interfaces;

internal sealed class AltEncryptLogProfile : FlightLogProfileBase
{
    protected override string GetLogFileName() => "v5.3";

}
