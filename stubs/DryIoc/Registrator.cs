// Stand-in for DryIoc (the IoC container library): the registration calls the shell makes.
using System;

namespace DryIoc
{
    public static class Registrator
    {
        public static void Register<TService, TImplementation>(this IRegistrator registrator, IReuse reuse = null,
            IfAlreadyRegistered? ifAlreadyRegistered = null, object serviceKey = null)
            where TImplementation : TService
        {
            registrator.Register(typeof(TService), Container.ConstructorFactory(typeof(TImplementation)), reuse, ifAlreadyRegistered, serviceKey);
        }

        public static void Register<TService>(this IRegistrator registrator, IReuse reuse = null,
            IfAlreadyRegistered? ifAlreadyRegistered = null, object serviceKey = null)
        {
            registrator.Register(typeof(TService), Container.ConstructorFactory(typeof(TService)), reuse, ifAlreadyRegistered, serviceKey);
        }

        public static void Register(this IRegistrator registrator, Type serviceType, Type implementationType, IReuse reuse = null,
            IfAlreadyRegistered? ifAlreadyRegistered = null, object serviceKey = null)
        {
            if (!serviceType.IsAssignableFrom(implementationType))
                throw new ContainerException(implementationType + " does not implement " + serviceType + ".");
            registrator.Register(serviceType, Container.ConstructorFactory(implementationType), reuse, ifAlreadyRegistered, serviceKey);
        }

        public static void RegisterInstance<TService>(this IRegistrator registrator, TService instance,
            IfAlreadyRegistered? ifAlreadyRegistered = null, object serviceKey = null)
        {
            registrator.Register(typeof(TService), _ => instance, Reuse.Singleton, ifAlreadyRegistered, serviceKey);
        }

        public static void RegisterInstance(this IRegistrator registrator, Type serviceType, object instance,
            IfAlreadyRegistered? ifAlreadyRegistered = null, object serviceKey = null)
        {
            if (instance != null && !serviceType.IsInstanceOfType(instance))
                throw new ContainerException(instance.GetType() + " is not a " + serviceType + ".");
            registrator.Register(serviceType, _ => instance, Reuse.Singleton, ifAlreadyRegistered, serviceKey);
        }

        public static void RegisterDelegate<TService>(this IRegistrator registrator, Func<IResolverContext, TService> factoryDelegate,
            IReuse reuse = null, IfAlreadyRegistered? ifAlreadyRegistered = null, object serviceKey = null)
        {
            registrator.Register(typeof(TService), r => factoryDelegate(r), reuse, ifAlreadyRegistered, serviceKey);
        }

        public static bool IsRegistered<TService>(this IRegistrator registrator, object serviceKey = null)
        {
            return registrator.IsRegistered(typeof(TService), serviceKey);
        }
    }
}
