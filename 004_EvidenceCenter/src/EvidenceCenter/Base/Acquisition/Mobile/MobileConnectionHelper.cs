/*
 * Pulls a port name from a connection name by splitting on parentheses and keeping the last
 * non-empty piece.
 */
using System;
using System.Linq;

namespace EvidenceCenter.Base.Acquisition.Mobile
{
    public class MobileConnectionHelper
    {
        private static readonly char[] Parentheses = { '(', ')' };

        public static string QualcommGetPortName(string connectionName)
        {
            // "Device (COM5)" gives "COM5". A name without parentheses comes back whole, and null
            // returns null.
            return connectionName?.Split(Parentheses, StringSplitOptions.RemoveEmptyEntries).LastOrDefault();
        }
    }
}
