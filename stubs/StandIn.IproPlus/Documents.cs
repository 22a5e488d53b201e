/*
 * Stand-in for the OCR engine (a native COM server that these machines lack): the Documents object.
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

    internal class Documents : ConnectionPointContainer, IDocuments
    {
        internal readonly Engine engine;
        readonly List<Document> items = new List<Document>();
        int nextUniqueID = 1;

        public Documents(Engine engine)
        {
            this.engine = engine;
        }

        internal void Closed(Document document)
        {
            items.Remove(document);
        }

        IEnumerator IDocuments.GetEnumerator() { return items.ToArray().GetEnumerator(); }
        IDocument IDocuments.this[ int Index] { get { return Com.Item(items, Index); } }
        int IDocuments.Count { get { return items.Count; } }
        IDocument IDocuments.Add()
        {
            Document document = new Document(engine, nextUniqueID++);
            items.Add(document);
            return document;
        }
        void IDocuments.Remove(object Item)
        {
            Document document = Item as Document ?? (Item is int ? (Document)((IDocuments)this)[(int)Item] : null);
            if (document == null || !items.Contains(document))
                throw Com.InvalidArgument("Item");
            ((IDocument)document).Close();
        }
        IEngine IDocuments.Engine { get { return engine; } }
        ACTIVEDOCMODE IDocuments.ActiveDocumentMode { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        IDocument IDocuments.ItemByUniqueID(int UniqueID) { return items.Find(d => d.UniqueID == UniqueID); }
    }
}
