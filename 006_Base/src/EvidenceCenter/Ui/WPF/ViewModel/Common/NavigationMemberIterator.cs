/*
 * Runs a wizard-style page sequence as one ordered list with an index as the cursor. Next asks the
 * current page for its next page and inserts it right after the cursor. Back moves the cursor down
 * and drops pages created by the page it lands on. BackToStart trims the list to the root. Current
 * and every flag read the page at the cursor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;
using EvidenceCenter.ViewDataProvider.Interfaces;
using Stylet;

namespace EvidenceCenter.Ui.WPF.ViewModel.Common
{
    public sealed class NavigationMemberIterator
    {
        /// <summary>
        /// Pairs a page with the page whose GetNextPage produced it. The root has a null parent.
        /// Back matches on this parent reference to find the entries to remove.
        /// </summary>
        private sealed class MemberWithParent
        {
            public readonly Lazy<INavigationMember> Parent;
            public readonly Lazy<INavigationMember> Member;

            public MemberWithParent(Lazy<INavigationMember> parent, Lazy<INavigationMember> member)
            {
                Parent = parent;
                Member = member;
            }
        }

        /// <summary>
        /// Pages ordered from the root, with _currentIndex pointing at the current entry.
        /// </summary>
        private readonly List<MemberWithParent> _path = new List<MemberWithParent>();
        private readonly List<MemberWithParent> _traveledPath = new List<MemberWithParent>();
        private int _currentIndex;
        private MemberWithParent _current;
        public Lazy<INavigationMember> Current => _current.Member;
        public List<Lazy<INavigationMember>> TraveledPath => _path.Select(i => i.Member).ToList();

        private bool ContainsNavigationMembers => Current.Value.GetNextPage != null;
        public bool CanNext => Current.Value.IsValid && ContainsNavigationMembers;
        public bool CanBack => _currentIndex > 0;
        public bool CanBackToStart => _currentIndex > 1;
        public bool IsFinish => Current.Value.IsFinishingPage;
        public bool CanFinish => IsFinish && Current.Value.IsValid;

        public NavigationMemberIterator(Lazy<INavigationMember> root)
        {
            _currentIndex = 0;
            _current = new MemberWithParent(null, root);
            _path.Add(_current);
        }

        private Lazy<INavigationMember> UpdateAndSetAdjacentPage(bool next)
        {
            if (next)
            {
                _currentIndex++;
                _current = _path[_currentIndex];
            }
            else
            {
                // Back lands one entry lower, or two when that page asks to be skipped. If the
                // landed page produces next pages, the entries it created are removed so the next
                // call to Next builds them again. For example, on path [A,B,C] at C, Back lands on
                // B and drops C.
                _current = _path[--_currentIndex];
                if (Current.Value.SkipThisPageOnBack)
                    _current = _path[--_currentIndex];
                if (ContainsNavigationMembers)
                    _path.RemoveAll(i => i.Parent == Current);
            }

            return Current;
        }

        public void OnCancel() => Current?.Value.OnCancel();

        public Lazy<INavigationMember> Next()
        {
            if (!CanNext) return null;
            if (Current.Value is IViewModelBase member && !member.IsValid) return null;

            if (ContainsNavigationMembers)
            {
                // When the current page's active item is itself a navigation member, that item's
                // GetNextPage is used in place of the page's own.
                var item = new MemberWithParent(Current, Current.Value.GetNextPage);
                var parent = Current.Value as IHaveActiveItem<IViewModelBase>;
                var nm = parent?.ActiveItem as INavigationMember;
                if (nm != null)
                    item = new MemberWithParent(Current, nm.GetNextPage);
                // Inserted right after the cursor, so the step forward lands on the page just
                // created.
                _path.Insert(_currentIndex + 1, item);
            }

            _traveledPath.Add(_current);
            return UpdateAndSetAdjacentPage(true);
        }

        public Lazy<INavigationMember> Back()
        {
            if (!CanBack) return null;
            var member = Current.Value;
            if (member != null && !member.CanGoBack) return null;

            _traveledPath.Remove(_traveledPath.Last());
            return UpdateAndSetAdjacentPage(false);
        }

        public Lazy<INavigationMember> BackToStart()
        {
            if (Current.Value != null && !Current.Value.CanGoBack) return null;
            _traveledPath.Clear();
            _currentIndex = 0;
            _current = _path[_currentIndex];
            // Keeps only the root: removing Count-1 entries starting at index 1 clears everything
            // after it.
            _path.RemoveRange(_currentIndex + 1, _path.Count - 1);
            return Current;
        }
    }
}
