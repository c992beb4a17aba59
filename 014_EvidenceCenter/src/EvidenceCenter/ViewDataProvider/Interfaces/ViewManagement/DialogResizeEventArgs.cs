using System;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    /// <summary>
    /// Asks the window that hosts a dialog to take another size preset.
    /// </summary>
    public class DialogResizeEventArgs : EventArgs
    {
        public DialogResizeEventArgs(DialogSizesPack size)
        {
            Size = size;
        }

        public DialogSizesPack Size { get; }
    }
}
