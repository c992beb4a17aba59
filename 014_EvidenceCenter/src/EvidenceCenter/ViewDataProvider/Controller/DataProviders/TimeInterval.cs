/*
 * Two mutable time-range holders: TimeInterval always has both bounds set, while
 * NullableTimeInterval's constructor accepts null for either bound.
 */
using System;

namespace EvidenceCenter.ViewDataProvider.Controller.DataProviders
{
    public class TimeInterval
    {
        public DateTime Start;
        public DateTime End;
    }

    public class NullableTimeInterval
    {
        public DateTime? Start;
        public DateTime? End;

        public NullableTimeInterval(DateTime? start, DateTime? end)
        {
            Start = start;
            End = end;
        }
    }
}
