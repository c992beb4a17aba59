/*
 * UI component for a contact connection graph that exposes its panel as a plain object, a maximum
 * number of communications, and the contact ids picked by a threshold.
 */
using System.Collections.Generic;

namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    public interface IConnectionGraphController : IUiComponent
    {
        int MaxNumberOfCommunications { get; }

        object GraphPanelObject { get; }

        List<int> GetContactsIdsByThreshold(int threshold);
    }
}
