// Stand-in for the Stylet package (not served here): conductors. Conductor<T> owns one active
// item: setting ActiveItem deactivates and closes the old item (when its CanCloseAsync allows) and
// activates the new one while the conductor is active. Conductor<T>.Collection.AllActive keeps all
// its Items active together. Both pass their own activation, deactivation and closing on to their
// children, and close a child that asks them to (RequestClose).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;

namespace Stylet
{
    public interface IParent<out T>
    {
        IEnumerable<T> GetChildren();
    }

    public interface IHaveActiveItem<T>
    {
        T ActiveItem { get; set; }
    }

    public interface IConductor<T> : IParent<T>
    {
        void ActivateItem(T item);
        void DeactivateItem(T item);
        void CloseItem(T item, bool? dialogResult = null);
    }

    public abstract class ConductorBase<T> : Screen, IConductor<T>, IChildDelegate where T : class
    {
        public abstract IEnumerable<T> GetChildren();
        public abstract void ActivateItem(T item);
        public abstract void DeactivateItem(T item);
        public abstract void CloseItem(T item, bool? dialogResult = null);

        void IChildDelegate.CloseItem(object item, bool? dialogResult)
        {
            if (item is T typed)
                CloseItem(typed, dialogResult);
        }

        /// <summary>Makes this conductor the parent of an item it takes on.</summary>
        protected virtual void EnsureItem(T newItem)
        {
            if (newItem is IChild child && child.Parent != this)
                child.Parent = this;
        }

        /// <summary>Closes an item and lets go of it as its parent.</summary>
        protected virtual void CloseAndCleanUp(T item)
        {
            if (item == null)
                return;
            ScreenExtensions.TryClose(item);
            if (item is IChild child && child.Parent == this)
                child.Parent = null;
        }

        protected virtual Task<bool> CanCloseItem(T item) =>
            item is IGuardClose guard ? guard.CanCloseAsync() : Task.FromResult(true);

        protected async Task<bool> CanAllItemsCloseAsync(IEnumerable<T> items)
        {
            foreach (T item in items.ToList())
            {
                if (!await CanCloseItem(item))
                    return false;
            }
            return true;
        }
    }

    public abstract class ConductorBaseWithActiveItem<T> : ConductorBase<T>, IHaveActiveItem<T> where T : class
    {
        private T _activeItem;

        public T ActiveItem
        {
            get => _activeItem;
            set => ActivateItem(value);
        }

        /// <summary>
        /// Deactivates the current item (closing it when closePrevious), then takes newItem on and
        /// activates it if this conductor is active.
        /// </summary>
        protected virtual void ChangeActiveItem(T newItem, bool closePrevious)
        {
            ScreenExtensions.TryDeactivate(_activeItem);
            if (closePrevious)
                CloseAndCleanUp(_activeItem);

            _activeItem = newItem;

            if (newItem != null)
            {
                EnsureItem(newItem);
                if (IsActive)
                    ScreenExtensions.TryActivate(newItem);
                else
                    ScreenExtensions.TryDeactivate(newItem);
            }

            NotifyOfPropertyChange(nameof(ActiveItem));
        }

        protected override void OnActivate()
        {
            ScreenExtensions.TryActivate(ActiveItem);
        }

        protected override void OnDeactivate()
        {
            ScreenExtensions.TryDeactivate(ActiveItem);
        }

        protected override void OnClose()
        {
            CloseAndCleanUp(ActiveItem);
        }
    }

    public partial class Conductor<T> : ConductorBaseWithActiveItem<T> where T : class
    {
        /// <summary>
        /// An item that is already active is only activated again; another item replaces the
        /// current one once the current one agrees to close.
        /// </summary>
        public override async void ActivateItem(T item)
        {
            if (item != null && item.Equals(ActiveItem))
            {
                if (IsActive)
                    ScreenExtensions.TryActivate(item);
                return;
            }
            if (ActiveItem == null || await CanCloseItem(ActiveItem))
                ChangeActiveItem(item, true);
        }

        public override void DeactivateItem(T item)
        {
            if (item != null && item.Equals(ActiveItem))
                ScreenExtensions.TryDeactivate(item);
        }

        public override async void CloseItem(T item, bool? dialogResult = null)
        {
            if (item == null || !item.Equals(ActiveItem))
                return;
            if (await CanCloseItem(item))
                ChangeActiveItem(null, true);
        }

        public override IEnumerable<T> GetChildren() => ActiveItem == null ? Enumerable.Empty<T>() : new[] { ActiveItem };

        public override Task<bool> CanCloseAsync() => ActiveItem == null ? Task.FromResult(true) : CanCloseItem(ActiveItem);

        public partial class Collection
        {
            /// <summary>
            /// Conductor whose Items are all active while it is active: an item added is taken on
            /// and activated, an item removed is closed.
            /// </summary>
            public class AllActive : ConductorBase<T>
            {
                private readonly ObservableCollection<T> _items = new ObservableCollection<T>();

                public AllActive()
                {
                    _items.CollectionChanged += ItemsChanged;
                }

                public ObservableCollection<T> Items => _items;

                private void ItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
                {
                    if (e.Action == NotifyCollectionChangedAction.Reset)
                        return;
                    if (e.OldItems != null)
                    {
                        foreach (T item in e.OldItems)
                            CloseAndCleanUp(item);
                    }
                    if (e.NewItems != null)
                    {
                        foreach (T item in e.NewItems)
                            TakeOn(item);
                    }
                }

                private void TakeOn(T item)
                {
                    EnsureItem(item);
                    if (IsActive)
                        ScreenExtensions.TryActivate(item);
                    else
                        ScreenExtensions.TryDeactivate(item);
                }

                public override void ActivateItem(T item)
                {
                    if (item == null)
                        return;
                    if (!_items.Contains(item))
                        _items.Add(item);
                    else if (IsActive)
                        ScreenExtensions.TryActivate(item);
                }

                public override void DeactivateItem(T item)
                {
                    ScreenExtensions.TryDeactivate(item);
                }

                public override async void CloseItem(T item, bool? dialogResult = null)
                {
                    if (item == null || !_items.Contains(item))
                        return;
                    if (await CanCloseItem(item))
                        _items.Remove(item);
                }

                public override IEnumerable<T> GetChildren() => _items;

                public override Task<bool> CanCloseAsync() => CanAllItemsCloseAsync(_items);

                protected override void OnActivate()
                {
                    foreach (T item in _items.ToList())
                        ScreenExtensions.TryActivate(item);
                }

                protected override void OnDeactivate()
                {
                    foreach (T item in _items.ToList())
                        ScreenExtensions.TryDeactivate(item);
                }

                protected override void OnClose()
                {
                    foreach (T item in _items.ToList())
                        CloseAndCleanUp(item);
                    _items.Clear();
                }
            }
        }
    }
}
