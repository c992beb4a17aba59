/*
 * Routes tree selection and removal events together with a token, and the token type must support
 * equality comparison, as the IEquatable constraint requires.
 */
using Base.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;
using System;

namespace Base.ViewDataProvider.Interfaces.ViewManagement
{
	public interface ITreeNodeEventRouter
	{
		void RouteEvent<T>(TreeNodeSelectedEventArgs args, T token) where T : global::System.IEquatable<T>;
		void RouteEvent<T>(TreeNodeRemovedEventArgs args, T token) where T : global::System.IEquatable<T>;
	}
}
