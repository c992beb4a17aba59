/*
 * Event data carrying the dock panel in a public settable field.
 */
using System;
using EvidenceCenter.Forms.MainForm.Controller;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    public class DockWindowClosedEventArgs : EventArgs
    {
        public IDockablePanel DockPanel;
    }
}
