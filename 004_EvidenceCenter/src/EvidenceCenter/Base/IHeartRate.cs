/*
 * One pulse reading with its measurement time, tied to a profile.
 */
using System;

namespace EvidenceCenter.Base;

public interface IHeartRate : IProfileItemKeyAbstraction
{
    int Pulse { get; }
    DateTime MeasureTime { get; }
}
