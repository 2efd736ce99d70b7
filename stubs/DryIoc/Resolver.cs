// Stand-in for DryIoc (the IoC container library): the resolution calls the shell makes.
using System;

namespace DryIoc
{
    public static class Resolver
    {
        public static TService Resolve<TService>(this IResolver resolver, IfUnresolved ifUnresolved = IfUnresolved.Throw)
        {
            return (TService)resolver.Resolve(typeof(TService), null, ifUnresolved);
        }

        public static TService Resolve<TService>(this IResolver resolver, object serviceKey, IfUnresolved ifUnresolved = IfUnresolved.Throw)
        {
            return (TService)resolver.Resolve(typeof(TService), serviceKey, ifUnresolved);
        }

        public static object Resolve(this IResolver resolver, Type serviceType, IfUnresolved ifUnresolved = IfUnresolved.Throw)
        {
            return resolver.Resolve(serviceType, null, ifUnresolved);
        }
    }
}
