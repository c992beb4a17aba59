// Stand-in for the Stylet package (not served here): StyletIoC's container. It builds the bound
// graph: picks a constructor, resolves its parameters (by key where [Inject(Key)] says so), fills
// [Inject] properties and fields, keeps singletons, closes open generic bindings, builds unbound
// concrete classes on request, gives an unbound Func<T> that resolves T, and makes abstract factories that resolve each method's return type.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace StyletIoC
{
    public interface IContainer
    {
        T Get<T>(string key = null);
        object Get(Type type, string key = null);
    }

    internal sealed class Container : IContainer
    {
        private readonly Dictionary<(Type, string), List<Registration>> _registrations = new Dictionary<(Type, string), List<Registration>>();
        private readonly Dictionary<Registration, object> _factories = new Dictionary<Registration, object>();
        private readonly Dictionary<(Type, string), object> _closedGenericSingletons = new Dictionary<(Type, string), object>();
        private readonly object _lock = new object();

        [ThreadStatic]
        private static Stack<Type> _building;

        public Container(IEnumerable<Registration> registrations)
        {
            foreach (Registration registration in registrations)
            {
                foreach (Type serviceType in registration.ServiceTypes)
                {
                    var id = (serviceType, registration.Key);
                    if (!_registrations.TryGetValue(id, out List<Registration> list))
                        _registrations[id] = list = new List<Registration>();
                    list.Add(registration);
                }
            }
            // An ordinary binding replaces the default (weak) bindings of the same service and key.
            foreach (List<Registration> list in _registrations.Values)
            {
                if (list.Any(r => !r.IsWeak))
                    list.RemoveAll(r => r.IsWeak);
            }
            // The container can be asked for itself.
            var self = new Registration(typeof(IContainer), true);
            self.ToInstance(this);
            if (!_registrations.ContainsKey((typeof(IContainer), null)))
                _registrations[(typeof(IContainer), null)] = new List<Registration> { self };
        }

        public T Get<T>(string key = null) => (T)Get(typeof(T), key);

        public object Get(Type type, string key = null)
        {
            if (type == null)
                throw new ArgumentNullException(nameof(type));

            if (_registrations.TryGetValue((type, key), out List<Registration> list) && list.Count > 0)
            {
                if (list.Count > 1)
                    throw new StyletIoCRegistrationException($"Multiple registrations for type {type}{KeyText(key)}");
                return Resolve(list[0], type);
            }

            if (type.IsGenericType && !type.IsGenericTypeDefinition
                && _registrations.TryGetValue((type.GetGenericTypeDefinition(), key), out List<Registration> open) && open.Count > 0)
            {
                if (open.Count > 1)
                    throw new StyletIoCRegistrationException($"Multiple registrations for type {type.GetGenericTypeDefinition()}{KeyText(key)}");
                return ResolveOpenGeneric(open[0], type, key);
            }

            if (IsFuncOfService(type))
                return MakeFactoryDelegate(type, key);

            if (key == null && IsAutobindable(type))
                return Construct(type);

            throw new StyletIoCRegistrationException($"No registrations found for service {type}{KeyText(key)}");
        }

        private bool CanResolve(Type type, string key)
        {
            if (_registrations.TryGetValue((type, key), out List<Registration> list) && list.Count == 1)
                return true;
            if (type.IsGenericType && !type.IsGenericTypeDefinition
                && _registrations.TryGetValue((type.GetGenericTypeDefinition(), key), out List<Registration> open) && open.Count == 1)
                return true;
            return IsFuncOfService(type) || key == null && IsAutobindable(type);
        }

        // A Func<T> that nothing binds resolves T each time it is called.
        private static bool IsFuncOfService(Type type) =>
            type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Func<>);

        private object MakeFactoryDelegate(Type funcType, string key)
        {
            Type service = funcType.GetGenericArguments()[0];
            var call = System.Linq.Expressions.Expression.Call(
                System.Linq.Expressions.Expression.Constant(this, typeof(IContainer)),
                typeof(IContainer).GetMethod(nameof(IContainer.Get), new[] { typeof(Type), typeof(string) }),
                System.Linq.Expressions.Expression.Constant(service, typeof(Type)),
                System.Linq.Expressions.Expression.Constant(key, typeof(string)));
            return System.Linq.Expressions.Expression.Lambda(funcType, System.Linq.Expressions.Expression.Convert(call, service)).Compile();
        }

        private static bool IsAutobindable(Type type) =>
            type.IsClass && !type.IsAbstract && !type.IsGenericTypeDefinition && !type.IsArray
            && type != typeof(string) && !typeof(Delegate).IsAssignableFrom(type)
            && type.GetConstructors().Length > 0;

        private object Resolve(Registration registration, Type requestedType)
        {
            switch (registration.Kind)
            {
                case RegistrationKind.Instance:
                    return registration.Instance;
                case RegistrationKind.AbstractFactory:
                    lock (_lock)
                    {
                        if (!_factories.TryGetValue(registration, out object factory))
                            _factories[registration] = factory = new AbstractFactoryProxy(registration.ServiceTypes[0], this).GetTransparentProxy();
                        return factory;
                    }
                default:
                    if (registration.IsSingleton)
                        return registration.GetSingleton(() => Construct(registration.ImplementationType));
                    return Construct(registration.ImplementationType);
            }
        }

        private object ResolveOpenGeneric(Registration registration, Type requestedType, string key)
        {
            Type implementation = registration.ImplementationType.MakeGenericType(requestedType.GetGenericArguments());
            if (!registration.IsSingleton)
                return Construct(implementation);
            lock (_lock)
            {
                if (!_closedGenericSingletons.TryGetValue((requestedType, key), out object instance))
                    _closedGenericSingletons[(requestedType, key)] = instance = Construct(implementation);
                return instance;
            }
        }

        private object Construct(Type type)
        {
            if (_building == null)
                _building = new Stack<Type>();
            if (_building.Contains(type))
                throw new StyletIoCRegistrationException($"Circular dependency while building {type}: {string.Join(" <- ", _building)}");
            _building.Push(type);
            try
            {
                ConstructorInfo ctor = FindConstructor(type);
                object[] args = ctor.GetParameters().Select(ResolveParameter).ToArray();
                object instance = ctor.Invoke(args);
                InjectMembers(instance);
                return instance;
            }
            finally
            {
                _building.Pop();
            }
        }

        private ConstructorInfo FindConstructor(Type type)
        {
            ConstructorInfo[] ctors = type.GetConstructors(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .Where(c => c.IsPublic || c.IsAssembly || c.IsFamilyOrAssembly).ToArray();
            ConstructorInfo marked = ctors.FirstOrDefault(c => c.IsDefined(typeof(InjectAttribute), false));
            if (marked != null)
                return marked;
            ConstructorInfo best = ctors
                .Where(c => c.IsPublic)
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault(c => c.GetParameters().All(p => CanResolve(p.ParameterType, InjectKey(p)) || p.HasDefaultValue));
            if (best == null)
                throw new StyletIoCRegistrationException($"Unable to find a constructor for {type} whose parameters can all be resolved");
            return best;
        }

        private object ResolveParameter(ParameterInfo parameter)
        {
            string key = InjectKey(parameter);
            if (!CanResolve(parameter.ParameterType, key) && parameter.HasDefaultValue)
                return parameter.DefaultValue;
            return Get(parameter.ParameterType, key);
        }

        private static string InjectKey(ICustomAttributeProvider member) =>
            member.GetCustomAttributes(typeof(InjectAttribute), true).OfType<InjectAttribute>().FirstOrDefault()?.Key;

        private void InjectMembers(object instance)
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            for (Type t = instance.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (PropertyInfo property in t.GetProperties(flags | BindingFlags.DeclaredOnly))
                {
                    if (!property.IsDefined(typeof(InjectAttribute), true))
                        continue;
                    MethodInfo setter = property.GetSetMethod(true);
                    if (setter == null)
                        throw new StyletIoCRegistrationException($"Property {t}.{property.Name} has [Inject] but no setter");
                    setter.Invoke(instance, new[] { Get(property.PropertyType, InjectKey(property)) });
                }
                foreach (FieldInfo field in t.GetFields(flags | BindingFlags.DeclaredOnly))
                {
                    if (field.IsDefined(typeof(InjectAttribute), true))
                        field.SetValue(instance, Get(field.FieldType, InjectKey(field)));
                }
            }
        }

        private static string KeyText(string key) => key == null ? "" : $" with key '{key}'";

        /// <summary>
        /// The generated implementation of an abstract factory interface: each method returns the
        /// container's instance of its return type.
        /// </summary>
        private sealed class AbstractFactoryProxy : RealProxy
        {
            private readonly Type _factoryType;
            private readonly Container _container;

            public AbstractFactoryProxy(Type factoryType, Container container) : base(factoryType)
            {
                _factoryType = factoryType;
                _container = container;
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var method = (MethodInfo)call.MethodBase;
                object result;
                if (method.DeclaringType == typeof(object))
                {
                    switch (method.Name)
                    {
                        case nameof(ToString):
                            result = "Abstract factory " + _factoryType.FullName;
                            break;
                        case nameof(GetHashCode):
                            result = RuntimeHelpers.GetHashCode(this);
                            break;
                        case nameof(Equals):
                            result = ReferenceEquals(GetTransparentProxy(), call.InArgs[0]);
                            break;
                        default:
                            result = _factoryType;
                            break;
                    }
                }
                else
                {
                    if (method.ReturnType == typeof(void))
                        return new ReturnMessage(new StyletIoCRegistrationException($"Abstract factory method {_factoryType}.{method.Name} must return a value"), call);
                    try
                    {
                        result = _container.Get(method.ReturnType, InjectKey(method.ReturnParameter));
                    }
                    catch (Exception e)
                    {
                        return new ReturnMessage(e, call);
                    }
                }
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
