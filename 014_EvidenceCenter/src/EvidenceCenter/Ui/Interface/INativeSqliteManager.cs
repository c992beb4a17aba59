/*
 * Drives a native SQLite viewer. It exposes the viewer object and the database file name, shows an
 * item asynchronously, opens unallocated space as a byte provider, and returns the selection for a
 * record index, for either unallocated or regular records.
 */
using Fennetor.IO;
using EvidenceCenter.ViewDataProvider.Interfaces.NativeViewers;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews;
using System;

namespace EvidenceCenter.Ui.Interface
{
    public interface INativeSqliteManager : IDisposableBase, IDisposable
    {
        object SQLiteViewer { get; }
        string DbFileFullName { get; }
        void ShowItemAsync(IItemProperties properties);

        IByteProvider OpenUnallocatedSpace(IUnallocatedSpace item);

        IViewerSelection GetCurrentSelection(int recordIndex, bool isUnallocated);
    }
}
