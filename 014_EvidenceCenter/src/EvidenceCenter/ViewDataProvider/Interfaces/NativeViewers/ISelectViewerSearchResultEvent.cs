/*
 * Event payload for selecting a search result in a viewer: the search text, whether focus moves to
 * the viewer, which LookAtType parts (keys, names, data) to look at, and the selection itself.
 */
using System.Collections.Generic;

namespace EvidenceCenter.ViewDataProvider.Interfaces.NativeViewers
{
    public interface ISelectViewerSearchResultEvent
    {
        string TextToSearch { get; }

        bool MoveFocusToViewer { get; }

        IReadOnlyCollection<LookAtType> LookAtTypes { get; }

        IViewerSelection SearchResult { get; }
    }

    public enum LookAtType
    {
        Keys,
        Names,
        Data
    }
}
