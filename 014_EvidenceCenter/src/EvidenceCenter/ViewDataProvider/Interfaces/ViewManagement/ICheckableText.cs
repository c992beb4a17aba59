/*
 * Text item with a nullable check state, an IsAllItems marker, and a CheckStateChanged event.
 */
using System;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    public interface ICheckableText
    {
        string Text { get; }

        bool IsAllItems { get; }

        bool? IsChecked { get; set; }

        event EventHandler CheckStateChanged;
    }
}
