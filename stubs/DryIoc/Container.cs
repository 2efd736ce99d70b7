// Stand-in for DryIoc (the IoC container library): a small working container with only the
// registrations and resolutions the shell makes (instances, delegates, types by their widest
// constructor; singleton and transient reuse; service keys; replace/keep on re-registration).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DryIoc
{
    public interface IScope : IDisposable
    {
    }

    public interface IScopeContext : IDisposable
    {
        IScope GetCurrentOrDefault();
        IScope SetCurrent(Func<IScope, IScope> changeCurrentScope);
    }

    public interface IReuse
    {
    }

    public interface IResolver
    {
        object Resolve(Type serviceType, object serviceKey, IfUnresolved ifUnresolved);
    }

    public interface IRegistrator
    {
        void Register(Type serviceType, Func<IResolverContext, object> factory, IReuse reuse, IfAlreadyRegistered? ifAlreadyRegistered, object serviceKey);
        bool IsRegistered(Type serviceType, object serviceKey);
    }

    public interface IResolverContext : IResolver, IDisposable
    {
        IScope CurrentScope { get; }
        IResolverContext WithCurrentScope(IScope scope);
    }

    public interface IContainer : IRegistrator, IResolverContext
    {
    }

    public enum IfUnresolved
    {
        Throw,
        ReturnDefault,
        ReturnDefaultIfNotRegistered
    }

    public enum IfAlreadyRegistered
    {
        AppendNotKeyed,
        Throw,
        Keep,
        Replace,
        AppendNewImplementation
    }

    public sealed class ContainerException : InvalidOperationException
    {
        public ContainerException(string message) : base(message)
        {
        }
    }

    /// <summary>Container rules; the shell only passes them through.</summary>
    public sealed class Rules
    {
        public static readonly Rules Default = new Rules();
    }

    public static class Reuse
    {
        public static readonly IReuse Transient = new ReuseKind("Transient");
        public static readonly IReuse Singleton = new ReuseKind("Singleton");
        public static readonly IReuse Scoped = new ReuseKind("Scoped");

        private sealed class ReuseKind : IReuse
        {
            private readonly string name;
            public ReuseKind(string name) { this.name = name; }
            public override string ToString() { return name; }
        }
    }

    public sealed class Scope : IScope
    {
        private readonly List<IDisposable> disposables = new List<IDisposable>();
        internal readonly Dictionary<object, object> Items = new Dictionary<object, object>();

        public Scope(IScope parent = null, object name = null)
        {
            Parent = parent;
            Name = name;
        }

        public IScope Parent { get; }
        public object Name { get; }

        internal void Track(object item)
        {
            if (item is IDisposable d)
                lock (disposables) disposables.Add(d);
        }

        public void Dispose()
        {
            IDisposable[] items;
            lock (disposables) { items = disposables.ToArray(); disposables.Clear(); }
            for (int i = items.Length - 1; i >= 0; i--)
                items[i].Dispose();
        }
    }

    /// <summary>Keeps the current scope per thread.</summary>
    public sealed class ThreadScopeContext : IScopeContext
    {
        [ThreadStatic] private static IScope current;

        public IScope GetCurrentOrDefault()
        {
            return current;
        }

        public IScope SetCurrent(Func<IScope, IScope> changeCurrentScope)
        {
            return current = changeCurrentScope(current);
        }

        public void Dispose()
        {
            current?.Dispose();
            current = null;
        }
    }

    public class Container : IContainer
    {
        private sealed class Registration
        {
            public Func<IResolverContext, object> Factory;
            public IReuse Reuse;
            public bool HasValue;
            public object Value;
            public readonly object Sync = new object();
        }

        private sealed class Shared
        {
            public readonly Dictionary<Type, List<KeyValuePair<object, Registration>>> Registrations =
                new Dictionary<Type, List<KeyValuePair<object, Registration>>>();
            public readonly Scope SingletonScope = new Scope();
            public Rules Rules;
            public IScopeContext ScopeContext;
        }

        private readonly Shared shared;
        private readonly IScope ownScope;
        private readonly bool hasOwnScope;
        [ThreadStatic] private static HashSet<Type> resolving;

        public Container() : this(Rules.Default, null)
        {
        }

        public Container(Func<Rules, Rules> configure, IScopeContext scopeContext = null)
            : this(configure == null ? Rules.Default : configure(Rules.Default), scopeContext)
        {
        }

        public Container(Rules rules, IScopeContext scopeContext = null)
        {
            shared = new Shared { Rules = rules ?? Rules.Default, ScopeContext = scopeContext };
        }

        private Container(Shared shared, IScope scope)
        {
            this.shared = shared;
            ownScope = scope;
            hasOwnScope = true;
        }

        public Rules Rules => shared.Rules;

        public IScopeContext ScopeContext => shared.ScopeContext;

        public IScope CurrentScope => hasOwnScope ? ownScope : shared.ScopeContext?.GetCurrentOrDefault();

        public IResolverContext WithCurrentScope(IScope scope)
        {
            return new Container(shared, scope);
        }

        public void Register(Type serviceType, Func<IResolverContext, object> factory, IReuse reuse, IfAlreadyRegistered? ifAlreadyRegistered, object serviceKey)
        {
            if (serviceType == null) throw new ArgumentNullException(nameof(serviceType));
            if (factory == null) throw new ArgumentNullException(nameof(factory));
            var registration = new Registration { Factory = factory, Reuse = reuse ?? DryIoc.Reuse.Transient };
            var mode = ifAlreadyRegistered ?? IfAlreadyRegistered.AppendNotKeyed;
            lock (shared.Registrations)
            {
                if (!shared.Registrations.TryGetValue(serviceType, out var list))
                    shared.Registrations[serviceType] = list = new List<KeyValuePair<object, Registration>>();
                int index = list.FindIndex(p => Equals(p.Key, serviceKey));
                if (index >= 0)
                {
                    switch (mode)
                    {
                        case IfAlreadyRegistered.Keep:
                            return;
                        case IfAlreadyRegistered.Throw:
                            throw new ContainerException("Service " + serviceType + " is already registered.");
                        case IfAlreadyRegistered.Replace:
                            list[index] = new KeyValuePair<object, Registration>(serviceKey, registration);
                            return;
                        default:
                            if (serviceKey != null)
                                throw new ContainerException("Service " + serviceType + " with key " + serviceKey + " is already registered.");
                            break;
                    }
                }
                list.Add(new KeyValuePair<object, Registration>(serviceKey, registration));
            }
        }

        public bool IsRegistered(Type serviceType, object serviceKey)
        {
            return Find(serviceType, serviceKey) != null;
        }

        private Registration Find(Type serviceType, object serviceKey)
        {
            lock (shared.Registrations)
            {
                if (!shared.Registrations.TryGetValue(serviceType, out var list))
                    return null;
                // the default (unkeyed) service is the last one registered without a key
                for (int i = list.Count - 1; i >= 0; i--)
                    if (Equals(list[i].Key, serviceKey))
                        return list[i].Value;
                return null;
            }
        }

        public object Resolve(Type serviceType, object serviceKey, IfUnresolved ifUnresolved)
        {
            var registration = Find(serviceType, serviceKey);
            if (registration == null)
            {
                if (serviceKey == null && serviceType.IsGenericType && serviceType.GetGenericTypeDefinition() == typeof(Func<>))
                {
                    var target = serviceType.GetGenericArguments()[0];
                    if (Find(target, null) != null)
                        return typeof(Container).GetMethod(nameof(MakeFunc), BindingFlags.NonPublic | BindingFlags.Instance)
                            .MakeGenericMethod(target).Invoke(this, null);
                }
                if (ifUnresolved != IfUnresolved.Throw)
                    return null;
                throw new ContainerException("Unable to resolve " + serviceType + (serviceKey == null ? "" : " with key " + serviceKey) + ": it is not registered.");
            }
            if (registration.Reuse == DryIoc.Reuse.Singleton)
            {
                lock (registration.Sync)
                {
                    if (!registration.HasValue)
                    {
                        registration.Value = Create(serviceType, registration);
                        registration.HasValue = true;
                        shared.SingletonScope.Track(registration.Value);
                    }
                    return registration.Value;
                }
            }
            if (registration.Reuse == DryIoc.Reuse.Scoped)
            {
                var scope = CurrentScope as Scope;
                if (scope == null)
                    throw new ContainerException("No current scope to resolve scoped " + serviceType + ".");
                lock (scope.Items)
                {
                    if (!scope.Items.TryGetValue(registration, out var value))
                    {
                        scope.Items[registration] = value = Create(serviceType, registration);
                        scope.Track(value);
                    }
                    return value;
                }
            }
            return Create(serviceType, registration);
        }

        private Func<T> MakeFunc<T>()
        {
            return () => (T)Resolve(typeof(T), null, IfUnresolved.Throw);
        }

        private object Create(Type serviceType, Registration registration)
        {
            if (resolving == null)
                resolving = new HashSet<Type>();
            if (!resolving.Add(serviceType))
                throw new ContainerException("Recursive dependency on " + serviceType + ".");
            try
            {
                return registration.Factory(this);
            }
            finally
            {
                resolving.Remove(serviceType);
            }
        }

        /// <summary>Builds a factory that calls the implementation's widest public constructor whose parameters all resolve.</summary>
        internal static Func<IResolverContext, object> ConstructorFactory(Type implementationType)
        {
            if (implementationType.IsAbstract || implementationType.IsInterface)
                throw new ContainerException("Unable to use " + implementationType + " as an implementation: it is abstract.");
            return context =>
            {
                var registrator = context as IRegistrator;
                var constructors = implementationType.GetConstructors().OrderByDescending(c => c.GetParameters().Length);
                foreach (var constructor in constructors)
                {
                    var parameters = constructor.GetParameters();
                    if (registrator != null && !parameters.All(p => p.HasDefaultValue || CanResolve(registrator, p.ParameterType)))
                        continue;
                    var args = parameters.Select(p => p.HasDefaultValue && (registrator == null || !CanResolve(registrator, p.ParameterType))
                        ? p.DefaultValue
                        : context.Resolve(p.ParameterType, null, IfUnresolved.Throw)).ToArray();
                    return constructor.Invoke(args);
                }
                throw new ContainerException("Unable to find a constructor of " + implementationType + " whose parameters are all registered.");
            };
        }

        private static bool CanResolve(IRegistrator registrator, Type type)
        {
            if (registrator.IsRegistered(type, null))
                return true;
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Func<>)
                && registrator.IsRegistered(type.GetGenericArguments()[0], null);
        }

        public void Dispose()
        {
            if (hasOwnScope)
                return;
            shared.SingletonScope.Dispose();
        }
    }
}
