/*
 * Lists the kinds of content an item list can show, from grids and chat bubbles to property
 * panels.
 */
using System;

namespace EvidenceCenter.Forms.MainForm
{
    /// <summary>
    /// Values run explicitly from 0 to 11 with None last, so default(ItemListType) is DataGrid, not
    /// None.
    /// </summary>
    [Serializable]
    public enum ItemListType
    {
        DataGrid = 0,
        BubbleChat = 1,
        PicturePanel = 2,

        CaseProperties = 3,
        BookmarkProperties = 4,
        
        DeviceProperties = 5,
        PartitionProperties = 6,
        SnapshotProperties = 7,

        CrossCaseDoubleList = 8,

        GraphicsTimeline = 9,

        FileRecursiveViewer = 10,

        None = 11
    }
}
