/*
 * Stand-in for the OCR engine (a native COM server that these machines lack): the Converters object.
 * Members that no job of the wrapper reaches answer E_NOTIMPL, as a COM server may.
 */
namespace StandIn.IproPlus
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using Normenex.JalveRix.CSDK.IproPlus;

    internal class Converters : IConverters
    {
        readonly Engine engine;
        readonly List<Converter> items;

        public Converters(Engine engine)
        {
            this.engine = engine;
            items = new List<Converter> { new Converter("Text", "Plain text", false), new Converter("HTML", "HTML page", true) };
        }

        System.Collections.IEnumerator IConverters.GetEnumerator() { return items.ToArray().GetEnumerator(); }
        /// <summary>
        /// Index is a position or a converter's name.
        /// </summary>
        IConverter IConverters.this[ object Index]
        {
            get
            {
                int position = Index is string ? -1 : Convert.ToInt32(Index);
                Converter found = Index is string ? items.Find(c => c.Name == (string)Index) : (position >= 0 && position < items.Count ? items[position] : null);
                if (found == null)
                    throw Com.InvalidArgument("Index");
                return found;
            }
        }
        int IConverters.Count { get { return items.Count; } }
        IEngine IConverters.Engine { get { return engine; } }
        void IConverters.SetDefaults() { throw Com.NotImplemented(); }
        void IConverters.LoadSettings(string FileName) { throw Com.NotImplemented(); }
        void IConverters.SaveSettings(string FileName) { throw Com.NotImplemented(); }
        void IConverters.RemoveClonedConverter(object Item) { throw Com.NotImplemented(); }
        IConverter IConverters.CloneConverter(IConverter Source, string Name) { throw Com.NotImplemented(); }
    }
}
