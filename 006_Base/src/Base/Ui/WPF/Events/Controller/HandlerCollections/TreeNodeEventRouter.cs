/*
 * Wraps tree-node selection and removal arguments in their matching event objects and passes each,
 * together with the caller's equatable token, to MessengerHelper.Send; the two overloads differ
 * only in argument and event type.
 */
using System;
using Base.Ui.WPF.Events;
using Base.Ui.WPF.Helpers;
using Base.ViewDataProvider.Interfaces.ViewManagement;
using Base.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;

namespace Base.Ui.WPF.Events.Controller.HandlerCollections
{
    internal class TreeNodeEventRouter : ITreeNodeEventRouter
    {        
        public void RouteEvent<T>(TreeNodeSelectedEventArgs args, T token) where T : IEquatable<T>
        {
            MessengerHelper.Send(new TreeNodeSelectedEvent(args), token);
        }
        public void RouteEvent<T>(TreeNodeRemovedEventArgs args, T token)
            where T : IEquatable<T>
        {
            MessengerHelper.Send(new TreeNodeRemovedEvent(args), token);
        }
    }
}
