// Stand-in for the Stylet package (not served here): StyletIoC's builder, modules and the fluent
// Bind<T>().To<T>()/ToSelf()/ToInstance()/ToAbstractFactory(), And<T>(), InSingletonScope(),
// WithKey() syntax. The builder collects registrations; BuildContainer hands them to a Container.
using System;
using System.Collections.Generic;

namespace StyletIoC
{
    public interface IStyletIoCBuilder
    {
        IBindTo Bind<TService>();
        IBindTo Bind(Type serviceType);
        void AddModule(StyletIoCModule module);
        void AddModules(params StyletIoCModule[] modules);
        IContainer BuildContainer();
    }

    public interface IBindTo
    {
        IBindTo And<TService>();
        IBindTo And(Type serviceType);
        IInScopeOrWithKey To<TImplementation>();
        IInScopeOrWithKey To(Type implementationType);
        IInScopeOrWithKey ToSelf();
        IWithKey ToInstance(object instance);
        IWithKey ToAbstractFactory();
    }

    public interface IWithKey
    {
        void WithKey(string key);
    }

    public interface IInScopeOrWithKey : IWithKey
    {
        IWithKey InSingletonScope();
    }

    internal enum RegistrationKind
    {
        Type,
        Instance,
        AbstractFactory,
    }

    /// <summary>
    /// One Bind(...) statement: every service type named by Bind/And shares this registration, so a
    /// singleton is one object for all of them.
    /// </summary>
    internal sealed class Registration : IBindTo, IInScopeOrWithKey
    {
        private readonly object _singletonLock = new object();
        private object _singleton;
        private bool _singletonCreated;

        public Registration(Type serviceType, bool isWeak)
        {
            ServiceTypes.Add(serviceType);
            IsWeak = isWeak;
        }

        public List<Type> ServiceTypes { get; } = new List<Type>();
        public RegistrationKind Kind { get; private set; }
        public Type ImplementationType { get; private set; }
        public object Instance { get; private set; }
        public string Key { get; private set; }
        public bool IsSingleton { get; private set; }
        public bool IsWeak { get; }
        public bool IsBound { get; private set; }

        public IBindTo And<TService>() => And(typeof(TService));

        public IBindTo And(Type serviceType)
        {
            ServiceTypes.Add(serviceType);
            return this;
        }

        public IInScopeOrWithKey To<TImplementation>() => To(typeof(TImplementation));

        public IInScopeOrWithKey To(Type implementationType)
        {
            if (implementationType.IsAbstract || implementationType.IsInterface)
                throw new StyletIoCRegistrationException($"Type {implementationType} is abstract and can't be bound as an implementation");
            foreach (Type serviceType in ServiceTypes)
            {
                if (!Implements(implementationType, serviceType))
                    throw new StyletIoCRegistrationException($"Type {implementationType} does not implement service {serviceType}");
            }
            Kind = RegistrationKind.Type;
            ImplementationType = implementationType;
            IsBound = true;
            return this;
        }

        public IInScopeOrWithKey ToSelf()
        {
            if (ServiceTypes.Count != 1)
                throw new StyletIoCRegistrationException("ToSelf can only be used with a single service type");
            return To(ServiceTypes[0]);
        }

        public IWithKey ToInstance(object instance)
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));
            foreach (Type serviceType in ServiceTypes)
            {
                if (!serviceType.IsInstanceOfType(instance))
                    throw new StyletIoCRegistrationException($"Instance of {instance.GetType()} is not a {serviceType}");
            }
            Kind = RegistrationKind.Instance;
            Instance = instance;
            IsBound = true;
            return this;
        }

        public IWithKey ToAbstractFactory()
        {
            foreach (Type serviceType in ServiceTypes)
            {
                if (!serviceType.IsInterface)
                    throw new StyletIoCRegistrationException($"Abstract factory {serviceType} must be an interface");
            }
            Kind = RegistrationKind.AbstractFactory;
            IsBound = true;
            return this;
        }

        public IWithKey InSingletonScope()
        {
            IsSingleton = true;
            return this;
        }

        public void WithKey(string key)
        {
            Key = key;
        }

        /// <summary>Gets or creates the singleton, creating it once under a lock.</summary>
        public object GetSingleton(Func<object> create)
        {
            lock (_singletonLock)
            {
                if (!_singletonCreated)
                {
                    _singleton = create();
                    _singletonCreated = true;
                }
                return _singleton;
            }
        }

        private static bool Implements(Type implementationType, Type serviceType)
        {
            if (!serviceType.IsGenericTypeDefinition)
                return serviceType.IsAssignableFrom(implementationType);
            if (!implementationType.IsGenericTypeDefinition)
                return false;
            for (Type t = implementationType; t != null; t = t.BaseType)
            {
                if (t.IsGenericType && t.GetGenericTypeDefinition() == serviceType)
                    return true;
            }
            foreach (Type i in implementationType.GetInterfaces())
            {
                if (i.IsGenericType && i.GetGenericTypeDefinition() == serviceType)
                    return true;
            }
            return false;
        }
    }

    public class StyletIoCBuilder : IStyletIoCBuilder
    {
        private readonly List<Registration> _registrations = new List<Registration>();

        public IBindTo Bind<TService>() => Bind(typeof(TService));

        public IBindTo Bind(Type serviceType)
        {
            var registration = new Registration(serviceType, false);
            _registrations.Add(registration);
            return registration;
        }

        /// <summary>
        /// A binding that a later ordinary binding of the same service and key replaces (the
        /// bootstrapper's defaults).
        /// </summary>
        internal IBindTo BindWeak(Type serviceType)
        {
            var registration = new Registration(serviceType, true);
            _registrations.Add(registration);
            return registration;
        }

        public void AddModule(StyletIoCModule module)
        {
            module.AddToBuilder(this);
        }

        public void AddModules(params StyletIoCModule[] modules)
        {
            foreach (StyletIoCModule module in modules)
                AddModule(module);
        }

        public IContainer BuildContainer()
        {
            foreach (Registration registration in _registrations)
            {
                if (!registration.IsBound)
                    throw new StyletIoCRegistrationException($"Binding of {registration.ServiceTypes[0]} was never completed with To...()");
            }
            return new Container(_registrations);
        }
    }

    /// <summary>
    /// A group of bindings: Load is run when the module is added to a builder.
    /// </summary>
    public abstract class StyletIoCModule
    {
        private StyletIoCBuilder _builder;

        protected abstract void Load();

        protected IBindTo Bind<TService>() => Bind(typeof(TService));

        protected IBindTo Bind(Type serviceType)
        {
            if (_builder == null)
                throw new InvalidOperationException("Bind can only be called from Load");
            return _builder.Bind(serviceType);
        }

        internal void AddToBuilder(StyletIoCBuilder builder)
        {
            _builder = builder;
            try
            {
                Load();
            }
            finally
            {
                _builder = null;
            }
        }
    }

    public class StyletIoCRegistrationException : Exception
    {
        public StyletIoCRegistrationException(string message) : base(message)
        {
        }
    }
}
