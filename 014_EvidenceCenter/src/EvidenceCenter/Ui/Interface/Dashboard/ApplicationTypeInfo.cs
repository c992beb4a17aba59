/*
 * Holds the display name, numeric value and icon name of one application type, and shows the value
 * and name in ToString.
 */
using System;

namespace EvidenceCenter.Ui.Interface.Dashboard
{
    public class ApplicationTypeInfo
    {
        public string DisplayName;
        public long Value;
        public string IconName;

        public override string ToString()
        {
            return String.Format("{0}: {1}, {2}: {3}", nameof(Value), Value, "Name", DisplayName);
        }
    }
}
