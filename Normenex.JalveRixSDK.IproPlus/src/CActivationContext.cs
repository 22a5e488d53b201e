/*
 * The activation context of the SDK: while one is alive, the components of the SDK directory
 * (AssemblyDirectory.Path) resolve, and CoCreateInstance creates a component class by its CLSID
 * from the assemblies of that directory.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;

    internal class CActivationContext : IDisposable
    {
        internal const int S_OK = 0;
        internal const int E_NOINTERFACE = unchecked((int)0x80004002);
        internal const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);

        static readonly Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");
        static readonly Dictionary<string, Type> classes = new Dictionary<string, Type>();

        readonly ResolveEventHandler resolver;

        public CActivationContext()
        {
            resolver = Resolve;
            AppDomain.CurrentDomain.AssemblyResolve += resolver;
        }

        public void Dispose()
        {
            AppDomain.CurrentDomain.AssemblyResolve -= resolver;
        }

        static Assembly Resolve(object sender, ResolveEventArgs args)
        {
            string directory = AssemblyDirectory.Path;
            if (string.IsNullOrEmpty(directory))
                return null;
            string file = Path.Combine(directory, new AssemblyName(args.Name).Name + ".dll");
            return File.Exists(file) ? Assembly.LoadFrom(file) : null;
        }

        /// <summary>
        /// Creates the class with the given CLSID from the SDK directory and gives it out when it
        /// implements the interface iid. Returns REGDB_E_CLASSNOTREG, with a null object, when the
        /// directory is not set, does not exist or holds no such class, and E_NOINTERFACE when the
        /// class lacks the interface.
        /// </summary>
        public static int CoCreateInstance(ref Guid clsid, object outer, int context, ref Guid iid, out object instance)
        {
            instance = null;
            Type type = FindClass(clsid);
            if (type == null)
                return REGDB_E_CLASSNOTREG;
            object created = Activator.CreateInstance(type);
            if (iid != IID_IUnknown && !Implements(type, iid))
                return E_NOINTERFACE;
            instance = created;
            return S_OK;
        }

        static bool Implements(Type type, Guid iid)
        {
            foreach (Type implemented in type.GetInterfaces())
                if (implemented.GUID == iid)
                    return true;
            return false;
        }

        static Type FindClass(Guid clsid)
        {
            string directory = AssemblyDirectory.Path;
            if (string.IsNullOrEmpty(directory) || !Directory.Exists(directory))
                return null;
            lock (classes)
            {
                Type found;
                string key = Path.GetFullPath(directory) + "|" + clsid;
                if (classes.TryGetValue(key, out found))
                    return found;
                foreach (string file in Directory.GetFiles(directory, "*.dll"))
                {
                    Type[] types;
                    try
                    {
                        types = Assembly.LoadFrom(file).GetTypes();
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    foreach (Type type in types)
                    {
                        if (type.IsClass && !type.IsAbstract && type.IsDefined(typeof(GuidAttribute), false) && type.GUID == clsid && type.GetConstructor(Type.EmptyTypes) != null)
                        {
                            classes[key] = type;
                            return type;
                        }
                    }
                }
                return null;
            }
        }
    }
}
