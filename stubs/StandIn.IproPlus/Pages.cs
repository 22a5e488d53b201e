/*
 * Stand-in for the OCR engine (a native COM server that these machines lack): the Pages object.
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

    internal class Pages : ConnectionPointContainer, IPages
    {
        readonly Engine engine;
        readonly Document document;
        internal readonly List<Page> items = new List<Page>();

        public Pages(Engine engine, Document document)
        {
            this.engine = engine;
            this.document = document;
        }

        IEnumerator IPages.GetEnumerator() { return items.ToArray().GetEnumerator(); }
        IPage IPages.this[ int Index] { get { return Com.Item(items, Index); } }
        int IPages.Count { get { return items.Count; } }
        IEngine IPages.Engine { get { return engine; } }
        IDocument IPages.Document { get { return document; } }
        int IPages.ActivePageIndex { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        void IPages.Remove(object Item)
        {
            Page page = Item as Page ?? (Page)((IPages)this)[Convert.ToInt32(Item)];
            if (!items.Remove(page))
                throw Com.InvalidArgument("Item");
            document.Changed();
        }
        void IPages.MoveAt(object OldPosition, object NewPosition) { throw Com.NotImplemented(); }
        void IPages.SelectAll() { throw Com.NotImplemented(); }
        void IPages.DeselectAll() { throw Com.NotImplemented(); }
        void IPages.CopyPages(PAGESTATE PageFlags, PAGESTATE Mask, IDocument Document, object PageIndex) { throw Com.NotImplemented(); }
        void IPages.MovePages(PAGESTATE PageFlags, PAGESTATE Mask, IDocument Document, object PageIndex) { throw Com.NotImplemented(); }
        void IPages.RemovePages(PAGESTATE PageFlags, PAGESTATE Mask) { throw Com.NotImplemented(); }
        void IPages.RemoveAllPages() { throw Com.NotImplemented(); }
        void IPages.CopyAllPages(IDocument Document, object PageIndex) { throw Com.NotImplemented(); }
        void IPages.MoveAllPages(IDocument Document, object PageIndex) { throw Com.NotImplemented(); }
        IPage IPages.ItemByUniqueID(int ID)
        {
            Page page = items.Find(item => item.UniqueID == ID);
            if (page == null)
                throw Com.InvalidArgument("ID");
            return page;
        }
        int IPages.CountByState(PAGESTATE PageFlags, PAGESTATE Mask) { throw Com.NotImplemented(); }
        int[] IPages.Indices(PAGESTATE PageFlags, PAGESTATE Mask) { throw Com.NotImplemented(); }
        int[] IPages.UniqueIDs(PAGESTATE PageFlags, PAGESTATE Mask) { throw Com.NotImplemented(); }
        void IPages.SelectPages(PAGESTATE PageFlags, PAGESTATE Mask) { throw Com.NotImplemented(); }
        void IPages.RemoveSelectedPages() { throw Com.NotImplemented(); }
        void IPages.CopySelectedPages(IDocument Document, object PageIndex) { throw Com.NotImplemented(); }
        void IPages.MoveSelectedPages(IDocument Document, object PageIndex) { throw Com.NotImplemented(); }
        int IPages.ActivePageID { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IPages.CanUndo { get { throw Com.NotImplemented(); } }
        bool IPages.CanRedo { get { throw Com.NotImplemented(); } }
        void IPages.Undo() { throw Com.NotImplemented(); }
        void IPages.Redo() { throw Com.NotImplemented(); }
    }
}
