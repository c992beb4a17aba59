/*
 * Searches the WPF visual tree below or above an element by type, name or predicate. The class
 * shares its name with System.Windows.Media.VisualTreeHelper, so calls to the framework class are
 * written fully qualified.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using JetBrains.Annotations;

namespace Fennetor.Ui.Localization.Helpers
{
	public static class VisualTreeHelper
	{
		[CanBeNull]
		public static T FindVisualChild<T>(this DependencyObject depObj) where T : DependencyObject
		{
			if (depObj != null)
			{
				for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(depObj); i++)
				{
					DependencyObject child = System.Windows.Media.VisualTreeHelper.GetChild(depObj, i);
					// ReSharper disable once UseNullPropagation
					if (child is T children)
						return children;

					// The search is depth-first: a child is tested before its subtree, and its
					// subtree before the next sibling, so the first match in that order wins.
					T childItem = FindVisualChild<T>(child);
					// ReSharper disable once ConvertIfStatementToReturnStatement
					if (childItem != null)
						return childItem;
				}
			}

			return null;
		}

		[NotNull]
		public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
		{
			List<T> childList = new List<T>();
			if (depObj == null)
				return childList;

			for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(depObj); i++)
			{
				DependencyObject child = System.Windows.Media.VisualTreeHelper.GetChild(depObj, i);
				if (child is T children)
				{
					childList.Add(children);
				}

				// Subtrees of matching children are searched too, so nested matches appear in the
				// list after their ancestor.
				IEnumerable<T> childOfChildren = FindVisualChildren<T>(child);
				childList.AddRange(childOfChildren);
			}

			return childList;
		}

		public static T FindChild<T>([CanBeNull]this DependencyObject parent, [CanBeNull]string childName) where T : DependencyObject
		{
			if (parent == null)
				return null;

			T foundChild = null;
			for (int i = 0, count = System.Windows.Media.VisualTreeHelper.GetChildrenCount(parent); i < count; i++)
			{
				DependencyObject child = System.Windows.Media.VisualTreeHelper.GetChild(parent, i);

				// A child of another type is searched recursively, but a child of type T is not
				// descended into.
				if (child as T == null)
				{
					foundChild = FindChild<T>(child, childName);
					if (foundChild == null)
						continue;

					break;
				}

				if (!string.IsNullOrEmpty(childName))
				{
					// With a name given, a T whose Name differs is skipped together with its
					// subtree. With no name, the first T found is returned.
					if (!(child is FrameworkElement fe) || fe.Name != childName)
						continue;

					foundChild = (T) child;
					break;
				}

				foundChild = (T) child;
				break;
			}

			return foundChild;
		}

		[CanBeNull]
		public static T FindParent<T>([CanBeNull]this DependencyObject child, int ancestorLevel = 1) where T : DependencyObject
		{
			while (true)
			{
				// The walk ends with null once GetParent yields null above the root.
				if (child == null)
					return null;

				DependencyObject parentObject = System.Windows.Media.VisualTreeHelper.GetParent(child);

				// ReSharper disable once UseNullPropagation
				if (parentObject is T parent)
				{
					// Only ancestors of type T count toward the level: level 2 skips the nearest T
					// and returns the next one above.
					if (ancestorLevel <= 1)
						return parent;

					child = parentObject;
					ancestorLevel--;
				}
				else
				{
					child = parentObject;
				}
			}
		}

		[CanBeNull]
		public static T FindParent<T>([CanBeNull]this DependencyObject child, [NotNull]Func<T, bool> condition) where T : DependencyObject
		{
			while (true)
			{
				if (child == null)
					return null;

				DependencyObject parentObject = System.Windows.Media.VisualTreeHelper.GetParent(child);
				// ReSharper disable once UseNullPropagation
				if (parentObject is T parent)
				{
					// Returns the nearest ancestor of type T that the condition accepts; rejected
					// ones are passed over.
					if (condition(parent))
						return parent;

					child = parentObject;
				}
				else
				{
					child = parentObject;
				}
			}
		}
	}
}
