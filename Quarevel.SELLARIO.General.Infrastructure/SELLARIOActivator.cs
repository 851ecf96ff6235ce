/*
 * Creates objects and runs code that is chosen at run time by name. It reads the current domain's
 * activation context and its identity. It builds instances either from a COM ProgID or from an
 * assembly name and type name. It can also load an assembly from raw bytes, then either invoke a
 * parameterless method on it or return a new instance as a WPF Control.
 */
using System;
using System.Reflection;
using System.Security.Permissions;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    public class SELLARIOActivator
    {

        /// <summary>
        /// GetContext
        /// </summary>
        /// <returns></returns>
        public static ActivationContext GetContext()
        {
            return AppDomain.CurrentDomain.ActivationContext;
        }

        /// <summary>
        /// GetIdentity
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static ApplicationIdentity GetIdentity(ActivationContext context)
        {
            return context.Identity;
        }

        /// <summary>
        /// GetInstanceByType
        /// </summary>
        /// <param name="NamespaceName"></param>
        /// <param name="ClassName"></param>
        /// <returns></returns>
        public static object GetInstanceByType(string NamespaceName, string ClassName)
        {
            // The joined name is looked up as a COM ProgID, not as a .NET type name. An unknown
            // ProgID makes GetTypeFromProgID return null, so CreateInstance then throws
            // ArgumentNullException.
            return Activator.CreateInstance(Type.GetTypeFromProgID(NamespaceName + "." + ClassName));
        }

        /// <summary>
        /// GetInstanceByString
        /// </summary>
        /// <param name="NamespaceName"></param>
        /// <param name="ClassName"></param>
        /// <returns></returns>
        public static object GetInstanceByString(string NamespaceName, string ClassName)
        {
            // This overload treats the first argument as an assembly name and the second as a full
            // type name. It returns an ObjectHandle that must be unwrapped, not the created object
            // itself.
            return Activator.CreateInstance(NamespaceName, ClassName);
        }

        /// <summary>
        /// LoadAndRunAssemblyAsMethod
        /// </summary>
        /// <param name="arr"></param>
        /// <param name="NameSpace"></param>
        /// <param name="Class"></param>
        /// <param name="Method"></param>
        public static void LoadAndRunAssemblyAsMethod(byte[] arr, string NameSpace, string Class, string Method)
        {
            // Any failure is swallowed here and the caller gets no signal. That covers a bad
            // image, a missing type or method, and an exception thrown by the invoked method.
            try
            {
                if (arr == null)
                {
                    return;
                }

                Assembly a = Assembly.Load(arr);
                // The type lookup here ignores case. It yields null when no matching type exists.
                object o = a.CreateInstance(NameSpace + "." + Class, true);
                // This second lookup is case-sensitive, and GetMethod finds only public methods.
                // Passing null arguments means the method must take none; for a static method the
                // instance is ignored.
                MethodInfo m = a.GetType(NameSpace + "." + Class).GetMethod(Method);
                m.Invoke(o, null);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// LoadAndRunAssemblyAsControl
        /// </summary>
        /// <param name="arr"></param>
        /// <param name="NameSpace"></param>
        /// <param name="Class"></param>
        /// <returns></returns>
        public static Control LoadAndRunAssemblyAsControl(byte[] arr, string NameSpace, string Class)
        {
            try
            {
                Assembly a = Assembly.Load(arr);
                object o = a.CreateInstance(NameSpace + "." + Class, true);

                // Returns null when the type is missing or is not a Control. Load errors also end
                // in null through the catch.
                return o as Control;
            }
            catch (Exception)
            {
                return null;
            }
        }



    }//Eof Class
}//Eof Namespace
