/*
 * Contract for a dockable panel: its tab and window text, visibility and activation state, view
 * kind, and the native control that backs it.
 */
using EvidenceCenter.Ui.Controller;
using EvidenceCenter.ViewDataProvider.Interfaces;
using System;

namespace EvidenceCenter.Forms.MainForm.Controller
{
    public interface IDockablePanel : IDockablePanelBase
    {
        String TabText { get; set; }

        Boolean IsActivated { get; }

        Boolean IsHidden { get; }

        String Text { get; set; }

        ViewType PanelType { get; set; }

        Object NativePanel { get; }

        /// <summary>
        /// A default parameter value comes from the type the caller sees, so calls through this
        /// interface pass true unless they say otherwise.
        /// </summary>
        void Show(Boolean toSelect = true);
        void Hide();
        void Close();
        void Activate();
    }
}
