/*
 * Exposes two sequences of getters, ExtraPropertyGetters and PropertyExtractors, each of which
 * maps a dashboard contact and a database context to a pair of strings.
 */
using System;
using System.Collections.Generic;

namespace EvidenceCenter.Ui.Interface.Dashboard
{
    public interface IContactPropertiesLoader
    {
        IEnumerable<Func<IDashboardContact, IDatabaseContext, Tuple<string, string>>> ExtraPropertyGetters { get; }
        IEnumerable<Func<IDashboardContact, IDatabaseContext, Tuple<string, string>>> PropertyExtractors { get; }
    }
}
