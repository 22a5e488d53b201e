/*
 * Stand-in for the OCR engine (a native COM server that these machines lack): the engine's modules
 * and its document processing links. Every recognition module of KRECMODULES is listed; the only
 * one present is the module whose results the stand-in gives (its OCR zones are read with
 * RM_OMNIFONT_PLUS3W, module INFO_PLUS3W), the others are missing. The stand-in has no plug-ins,
 * so its link lists are empty.
 */
namespace StandIn.IproPlus
{
    using System;
    using System.Collections;
    using System.Linq;
    using Normenex.JalveRix.CSDK.IproPlus;

    internal class ModuleInfo : IModuleInfo
    {
        readonly Engine engine;
        readonly KRECMODULES id;

        public ModuleInfo(Engine engine, KRECMODULES id)
        {
            this.engine = engine;
            this.id = id;
        }

        KRECMODULES IModuleInfo.ID { get { return id; } }
        MODULESTATUS IModuleInfo.InitCode { get { return id == KRECMODULES.INFO_PLUS3W ? MODULESTATUS.MODULE_OK : MODULESTATUS.MODULE_MISSING; } }
        /// <summary>The stand-in's modules carry no version.</summary>
        int IModuleInfo.Version { get { return 0; } }
        IEngine IModuleInfo.Engine { get { return engine; } }
    }

    internal class ModuleInfos : IModuleInfos
    {
        readonly Engine engine;
        readonly ModuleInfo[] items;

        public ModuleInfos(Engine engine)
        {
            this.engine = engine;
            items = Enum.GetValues(typeof(KRECMODULES)).Cast<KRECMODULES>().Where(id => id != KRECMODULES.INFO_SIZE).Distinct().OrderBy(id => id).Select(id => new ModuleInfo(engine, id)).ToArray();
        }

        IEnumerator IModuleInfos.GetEnumerator() { return items.GetEnumerator(); }
        IModuleInfo IModuleInfos.this[int __unnamed000] { get { return Com.Item(items, __unnamed000); } }
        int IModuleInfos.Count { get { return items.Length; } }
        IEngine IModuleInfos.Engine { get { return engine; } }
    }

    internal class Links : ILinks
    {
        readonly Engine engine;

        public Links(Engine engine)
        {
            this.engine = engine;
        }

        IEnumerator ILinks.GetEnumerator() { return new ILink[0].GetEnumerator(); }
        ILink ILinks.this[int __unnamed000] { get { throw Com.InvalidArgument("Index"); } }
        int ILinks.Count { get { return 0; } }
        IEngine ILinks.Engine { get { return engine; } }
    }
}
