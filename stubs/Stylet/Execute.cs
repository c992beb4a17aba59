// Stand-in for the Stylet package (not served here): Execute, which runs work on the UI thread.
// Until a bootstrapper starts the application's dispatcher the work runs at once on the calling
// thread (as in tests); afterwards it is handed to the WPF dispatcher unless already on its thread.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace Stylet
{
    internal interface IDispatcher
    {
        bool IsCurrent { get; }
        void Post(Action action);
        void Send(Action action);
    }

    internal sealed class SynchronousDispatcher : IDispatcher
    {
        public bool IsCurrent => true;
        public void Post(Action action) => action();
        public void Send(Action action) => action();
    }

    internal sealed class ApplicationDispatcher : IDispatcher
    {
        private readonly Dispatcher _dispatcher;

        public ApplicationDispatcher(Dispatcher dispatcher)
        {
            _dispatcher = dispatcher ?? throw new ArgumentNullException(nameof(dispatcher));
        }

        public bool IsCurrent => _dispatcher.CheckAccess();
        public void Post(Action action) => _dispatcher.BeginInvoke(action);
        public void Send(Action action) => _dispatcher.Invoke(action);
    }

    public static class Execute
    {
        private static IDispatcher _dispatcher;
        private static bool? _inDesignMode;

        internal static IDispatcher Dispatcher
        {
            get => _dispatcher ?? (_dispatcher = new SynchronousDispatcher());
            set => _dispatcher = value;
        }

        /// <summary>True while a XAML designer hosts the code.</summary>
        public static bool InDesignMode
        {
            get
            {
                if (_inDesignMode == null)
                {
                    try
                    {
                        _inDesignMode = ReadDesignMode();
                    }
                    catch (Exception)
                    {
                        // No WPF here (e.g. under Mono): no designer either.
                        _inDesignMode = false;
                    }
                }
                return _inDesignMode.Value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ReadDesignMode()
        {
            var descriptor = DependencyPropertyDescriptor.FromProperty(DesignerProperties.IsInDesignModeProperty, typeof(FrameworkElement));
            return (bool)descriptor.Metadata.DefaultValue;
        }

        /// <summary>Runs action now on the UI thread, or posts it there without waiting.</summary>
        public static void OnUIThread(Action action)
        {
            if (Dispatcher.IsCurrent)
                action();
            else
                Dispatcher.Post(action);
        }

        /// <summary>Runs action on the UI thread and waits for it; its exception comes back here.</summary>
        public static void OnUIThreadSync(Action action)
        {
            if (Dispatcher.IsCurrent)
            {
                action();
                return;
            }
            Exception error = null;
            Dispatcher.Send(() =>
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            if (error != null)
                throw new System.Reflection.TargetInvocationException(error);
        }

        /// <summary>Runs action on the UI thread; the task ends (or faults) when it has run.</summary>
        public static Task OnUIThreadAsync(Action action)
        {
            var completion = new TaskCompletionSource<object>();
            void Run()
            {
                try
                {
                    action();
                    completion.SetResult(null);
                }
                catch (Exception e)
                {
                    completion.SetException(e);
                }
            }
            if (Dispatcher.IsCurrent)
                Run();
            else
                Dispatcher.Post(Run);
            return completion.Task;
        }
    }
}
