/*
 * Supplies "v5.2" as the version prefix for FlightLogProfileBase's directory and file checks.
 */
using EvidenceCenter.DataModel.Interfaces;

internal sealed class EncryptLogProfile : FlightLogProfileBase
{
    protected override string GetLogFileName() => "v5.2";
}
