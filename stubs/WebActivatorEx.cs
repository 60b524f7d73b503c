// Stand-in for WebActivatorEx (not served here): runs the start methods that the site's
// assemblies name before the application starts, and their shutdown methods when it ends.
using System;
using System.Reflection;
using System.Web;
using System.Web.Compilation;

[assembly: PreApplicationStartMethod(typeof(WebActivatorEx.ActivationManager), "Run")]

namespace WebActivatorEx
{
    public class BaseActivationMethodAttribute : Attribute
    {
        Type type;
        string methodName;

        public BaseActivationMethodAttribute(Type type, string methodName)
        {
            this.type = type;
            this.methodName = methodName;
        }

        public void InvokeMethod()
        {
            type.GetMethod(methodName).Invoke(null, null);
        }
    }

    public class PreApplicationStartMethodAttribute : BaseActivationMethodAttribute
    {
        public PreApplicationStartMethodAttribute(Type type, string methodName) : base(type, methodName)
        {
        }
    }

    public class ApplicationShutdownMethodAttribute : BaseActivationMethodAttribute
    {
        public ApplicationShutdownMethodAttribute(Type type, string methodName) : base(type, methodName)
        {
        }
    }

    public static class ActivationManager
    {
        public static void Run()
        {
            Invoke<PreApplicationStartMethodAttribute>();
            AppDomain.CurrentDomain.DomainUnload += (sender, e) => Invoke<ApplicationShutdownMethodAttribute>();
        }

        /// <summary>
        /// Runs methods in the order that assemblies and attributes come back, because these
        /// attributes take no Order, which WebActivatorEx uses to sort them.
        /// </summary>
        static void Invoke<T>() where T : BaseActivationMethodAttribute
        {
            foreach (Assembly assembly in BuildManager.GetReferencedAssemblies())
                foreach (T attribute in assembly.GetCustomAttributes(typeof(T), false))
                    attribute.InvokeMethod();
        }
    }
}
