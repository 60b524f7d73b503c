// Stand-in for Ninject, Ninject.Web.Common and Ninject.MVC5 (not served here):
// a kernel of bindings that Bootstrapper hands to MVC as its dependency resolver.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Ninject
{
    public interface IKernel : IDependencyResolver, IDisposable
    {
        BindingTo<T> Bind<T>();
    }

    public class BindingTo<T>
    {
        internal StandardKernel kernel;

        public void To<T2>() where T2 : T
        {
            kernel.bindings[typeof(T)] = () => kernel.GetService(typeof(T2));
        }

        public void ToMethod(Func<IKernel, T> method)
        {
            kernel.bindings[typeof(T)] = () => method(kernel);
        }
    }

    public class StandardKernel : IKernel
    {
        internal Dictionary<Type, Func<object>> bindings = new Dictionary<Type, Func<object>>();

        public BindingTo<T> Bind<T>()
        {
            return(new BindingTo<T> { kernel = this });
        }

        public object GetService(Type type)
        {
            Func<object> create;
            if (bindings.TryGetValue(type, out create))
                return(create());
            if (!type.IsClass || type.IsAbstract)
                return(null);
            // Takes the first constructor, in reflection order, whose parameters all resolve to
            // non-null values, whereas Ninject prefers the constructor with the most resolvable
            // parameters.
            foreach (var constructor in type.GetConstructors())
            {
                var args = constructor.GetParameters().Select(p => GetService(p.ParameterType)).ToArray();
                if (!args.Contains(null))
                    return(constructor.Invoke(args));
            }
            return(null);
        }

        public IEnumerable<object> GetServices(Type type)
        {
            return(bindings.ContainsKey(type) ? new[] { GetService(type) } : new object[0]);
        }

        public void Dispose()
        {
            bindings.Clear();
        }
    }
}

namespace Ninject.Web.Common
{
    public class Bootstrapper
    {
        static IKernel kernel;

        public IKernel Kernel
        {
            get { return(kernel); }
        }

        public void Initialize(Func<IKernel> createKernelCallback)
        {
            kernel = createKernelCallback();
            DependencyResolver.SetResolver(kernel);
        }

        public void ShutDown()
        {
            kernel.Dispose();
        }
    }

    public class NinjectHttpModule : IHttpModule
    {
        /// <summary>
        /// Does nothing, so no per-request objects are disposed at request end, unlike the Ninject
        /// module.
        /// </summary>
        public void Init(HttpApplication context)
        {
        }

        public void Dispose()
        {
        }
    }

    public class OnePerRequestHttpModule : NinjectHttpModule
    {
    }

    public class HttpApplicationInitializationHttpModule : NinjectHttpModule
    {
    }
}
