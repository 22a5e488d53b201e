/*
 * The engine the job designer works with, created and started once, and
 * the assembly of converter property classes built from that engine. Initialize loads the saved
 * converter assembly, or, when there is none yet or the CreateRuntime setting asks for it, builds
 * the classes again (Properties.Initialize) into a new assembly, saves it for the next start and
 * clears CreateRuntime.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Reflection.Emit;
    using Normenex.JalveRix.CSDK.IproPlus;
    using AppSettings = Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.Properties.Settings;

    internal static class CSDK
    {
        /// <summary>
        /// Assembly and file name of the converter property classes; saved job files name this
        /// assembly in their XAML namespaces.
        /// </summary>
        internal const string ConvertersAssemblyName = "CSDKConverters";

        private static readonly object sync = new object();
        private static bool initialized;
        private static Engine engine;

        /// <summary>
        /// The started engine, created on first use.
        /// </summary>
        internal static Engine Engine
        {
            get
            {
                lock (sync)
                {
                    if (engine == null)
                    {
                        Engine created = new Engine();
                        created.Init();
                        engine = created;
                    }
                    return engine;
                }
            }
        }

        /// <summary>
        /// The saved converter assembly, or null when the classes were built in this run.
        /// </summary>
        internal static Assembly ConvertersAssembly { get; private set; }

        /// <summary>
        /// Module the converter classes are emitted into while Properties.Initialize runs.
        /// </summary>
        internal static ModuleBuilder ConvertersModuleBuilder { get; private set; }

        /// <summary>
        /// Folder of the saved converter assembly, per user.
        /// </summary>
        internal static string RuntimeDirectory
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Normenex", "JalveRix", "JobDesign"); }
        }

        internal static void Initialize()
        {
            lock (sync)
            {
                if (initialized)
                    return;
                initialized = true;

                string file = Path.Combine(RuntimeDirectory, ConvertersAssemblyName + ".dll");
                if (!AppSettings.Default.CreateRuntime && File.Exists(file))
                {
                    try
                    {
                        ConvertersAssembly = Assembly.LoadFrom(file);
                        return;
                    }
                    catch
                    {
                        ConvertersAssembly = null;
                    }
                }

                Directory.CreateDirectory(RuntimeDirectory);
                AssemblyBuilder assemblybuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(
                    new AssemblyName(ConvertersAssemblyName), AssemblyBuilderAccess.RunAndSave, RuntimeDirectory);
                ConvertersModuleBuilder = assemblybuilder.DefineDynamicModule(ConvertersAssemblyName, ConvertersAssemblyName + ".dll");
                Properties.Initialize();
                try
                {
                    assemblybuilder.Save(ConvertersAssemblyName + ".dll");
                    AppSettings.Default.CreateRuntime = false;
                    AppSettings.Default.Save();
                }
                catch
                {
                    // The classes still work in this run; they are built again at the next start.
                }
            }
        }
    }
}
