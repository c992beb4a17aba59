// Stand-in for the Stylet package (not served here): Stylet.Xaml.ActionExtension, the {s:Action}
// markup extension. On a command property it gives a command, on an event a handler; either runs
// the named public method of the element's action target (View.ActionTarget, else its
// DataContext) when invoked. The method takes no parameter, or one: the command parameter, or the
// event's arguments. A method returning a Task is awaited, so its failure reaches the dispatcher.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;

namespace Stylet.Xaml
{
    public class ActionExtension : MarkupExtension
    {
        public ActionExtension()
        {
        }

        public ActionExtension(string method)
        {
            Method = method;
        }

        /// <summary>Name of the target's method to run.</summary>
        [ConstructorArgument("method")]
        public string Method { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var valueTarget = (IProvideValueTarget)serviceProvider.GetService(typeof(IProvideValueTarget));
            // Inside a template the element does not exist yet: the extension is asked again for each instance.
            if (!(valueTarget?.TargetObject is DependencyObject element))
                return this;

            switch (valueTarget.TargetProperty)
            {
                case DependencyProperty property when property.PropertyType == typeof(ICommand):
                    return new ActionCommand(element, Method);
                case PropertyInfo property when property.PropertyType == typeof(ICommand):
                    return new ActionCommand(element, Method);
                case EventInfo eventInfo:
                    return CreateHandler(element, eventInfo.EventHandlerType);
                // An attached event names its Add...Handler(element, handler) method.
                case MethodInfo addHandler when addHandler.GetParameters().Length == 2:
                    return CreateHandler(element, addHandler.GetParameters()[1].ParameterType);
                default:
                    throw new InvalidOperationException($"{{s:Action {Method}}} can only be set on a command property or an event");
            }
        }

        private Delegate CreateHandler(DependencyObject element, Type handlerType)
        {
            var handler = new EventAction(element, Method);
            MethodInfo invoke = typeof(EventAction).GetMethod(nameof(EventAction.Invoke));
            return Delegate.CreateDelegate(handlerType, handler, invoke);
        }

        /// <summary>Runs the named method on the element's action target with the given parameter.</summary>
        internal static void Run(DependencyObject element, string methodName, object parameter)
        {
            object target = View.GetActionTarget(element)
                ?? (element as FrameworkElement)?.DataContext
                ?? (element as FrameworkContentElement)?.DataContext;
            if (target == null)
                throw new InvalidOperationException($"Action {methodName}: the element has no action target");

            MethodInfo method = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => m.Name == methodName && m.GetParameters().Length <= 1)
                .OrderBy(m => m.GetParameters().Length)
                .FirstOrDefault();
            if (method == null)
                throw new InvalidOperationException($"Action {methodName}: {target.GetType()} has no public method of that name taking at most one parameter");

            object[] arguments = method.GetParameters().Length == 0 ? new object[0] : new[] { parameter };
            object result;
            try
            {
                result = method.Invoke(target, arguments);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }

            if (result is Task task)
                Await(task);
        }

        private static async void Await(Task task)
        {
            await task;
        }

        private sealed class ActionCommand : ICommand
        {
            private readonly DependencyObject _element;
            private readonly string _methodName;

            public ActionCommand(DependencyObject element, string methodName)
            {
                _element = element;
                _methodName = methodName;
            }

            public event EventHandler CanExecuteChanged
            {
                add { }
                remove { }
            }

            public bool CanExecute(object parameter) => true;

            public void Execute(object parameter) => Run(_element, _methodName, parameter);
        }

        private sealed class EventAction
        {
            private readonly DependencyObject _element;
            private readonly string _methodName;

            public EventAction(DependencyObject element, string methodName)
            {
                _element = element;
                _methodName = methodName;
            }

            public void Invoke(object sender, EventArgs e) => Run(_element, _methodName, e);
        }
    }
}
