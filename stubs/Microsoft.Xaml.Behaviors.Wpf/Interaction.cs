// Stand-in for the Microsoft.Xaml.Behaviors.Wpf package (not served here): Interaction.Triggers,
// the triggers attached to an element. An EventTrigger runs its actions each time the element
// raises the named event; InvokeCommandAction executes its command (with its command parameter, or
// the event's arguments when PassEventArgsToCommand is set and no parameter is) if it can execute.
// Triggers and actions are freezables held in the element's properties, so their bindings see its
// DataContext and names.
using System;
using System.Collections.Specialized;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;

namespace Microsoft.Xaml.Behaviors
{
    public static class Interaction
    {
        private static readonly DependencyProperty TriggersProperty =
            DependencyProperty.RegisterAttached("ShadowTriggers", typeof(TriggerCollection), typeof(Interaction),
                new FrameworkPropertyMetadata(null, OnTriggersChanged));

        /// <summary>The element's triggers, made on first use (XAML adds to this collection).</summary>
        public static TriggerCollection GetTriggers(DependencyObject obj)
        {
            var triggers = (TriggerCollection)obj.GetValue(TriggersProperty);
            if (triggers == null)
            {
                triggers = new TriggerCollection();
                obj.SetValue(TriggersProperty, triggers);
            }
            return triggers;
        }

        private static void OnTriggersChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            (e.OldValue as TriggerCollection)?.Detach();
            (e.NewValue as TriggerCollection)?.Attach(obj);
        }
    }

    public sealed class TriggerCollection : FreezableCollection<TriggerBase>
    {
        private DependencyObject _associatedObject;

        public TriggerCollection()
        {
            // Triggers added after the collection is attached are attached as they come.
            ((INotifyCollectionChanged)this).CollectionChanged += (sender, e) =>
            {
                if (_associatedObject == null || e.NewItems == null)
                    return;
                foreach (TriggerBase trigger in e.NewItems)
                    trigger.Attach(_associatedObject);
            };
        }

        internal void Attach(DependencyObject obj)
        {
            _associatedObject = obj;
            foreach (TriggerBase trigger in this)
                trigger.Attach(obj);
        }

        internal void Detach()
        {
            foreach (TriggerBase trigger in this)
                trigger.Detach();
            _associatedObject = null;
        }

        protected override Freezable CreateInstanceCore() => new TriggerCollection();
    }

    [ContentProperty("Actions")]
    public abstract class TriggerBase : Freezable
    {
        private static readonly DependencyPropertyKey ActionsPropertyKey =
            DependencyProperty.RegisterReadOnly("Actions", typeof(TriggerActionCollection), typeof(TriggerBase), new PropertyMetadata(null));

        public static readonly DependencyProperty ActionsProperty = ActionsPropertyKey.DependencyProperty;

        protected TriggerBase()
        {
            SetValue(ActionsPropertyKey, new TriggerActionCollection());
        }

        public TriggerActionCollection Actions => (TriggerActionCollection)GetValue(ActionsProperty);

        protected DependencyObject AssociatedObject { get; private set; }

        internal void Attach(DependencyObject obj)
        {
            if (ReferenceEquals(obj, AssociatedObject))
                return;
            Detach();
            AssociatedObject = obj;
            OnAttached();
        }

        internal void Detach()
        {
            if (AssociatedObject == null)
                return;
            OnDetaching();
            AssociatedObject = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }

        /// <summary>Runs every action with the given parameter.</summary>
        protected void InvokeActions(object parameter)
        {
            foreach (TriggerAction action in Actions)
                action.CallInvoke(parameter);
        }
    }

    public sealed class TriggerActionCollection : FreezableCollection<TriggerAction>
    {
        protected override Freezable CreateInstanceCore() => new TriggerActionCollection();
    }

    public abstract class TriggerAction : Freezable
    {
        internal void CallInvoke(object parameter) => Invoke(parameter);

        protected abstract void Invoke(object parameter);
    }

    /// <summary>Runs its actions whenever the element raises the event named by EventName.</summary>
    public class EventTrigger : TriggerBase
    {
        private EventInfo _event;
        private Delegate _handler;

        public EventTrigger()
        {
        }

        public EventTrigger(string eventName)
        {
            EventName = eventName;
        }

        public string EventName { get; set; } = "Loaded";

        protected override void OnAttached()
        {
            _event = AssociatedObject.GetType().GetEvent(EventName);
            if (_event == null)
                throw new ArgumentException($"{AssociatedObject.GetType().Name} has no event {EventName}");
            MethodInfo onEvent = typeof(EventTrigger).GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance);
            _handler = Delegate.CreateDelegate(_event.EventHandlerType, this, onEvent);
            _event.AddEventHandler(AssociatedObject, _handler);
        }

        protected override void OnDetaching()
        {
            _event?.RemoveEventHandler(AssociatedObject, _handler);
            _event = null;
            _handler = null;
        }

        private void OnEvent(object sender, EventArgs e) => InvokeActions(e);

        protected override Freezable CreateInstanceCore() => new EventTrigger();
    }

    /// <summary>Executes Command with CommandParameter (or, with PassEventArgsToCommand, the event's arguments).</summary>
    public sealed class InvokeCommandAction : TriggerAction
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(InvokeCommandAction), new PropertyMetadata(null));

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register(nameof(CommandParameter), typeof(object), typeof(InvokeCommandAction), new PropertyMetadata(null));

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        public bool PassEventArgsToCommand { get; set; }

        protected override void Invoke(object parameter)
        {
            ICommand command = Command;
            object commandParameter = CommandParameter ?? (PassEventArgsToCommand ? parameter : null);
            if (command != null && command.CanExecute(commandParameter))
                command.Execute(commandParameter);
        }

        protected override Freezable CreateInstanceCore() => new InvokeCommandAction();
    }
}
