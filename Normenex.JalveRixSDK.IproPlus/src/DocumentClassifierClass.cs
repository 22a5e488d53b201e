/*
 * Wraps one document class of the classifier's COM object so managed callers can enumerate, add,
 * look up and remove its documents, edit its name, hidden flag, attributes and n-grams, and
 * subscribe to added and removed notifications. Almost every member forwards to pInterface, and
 * where the engine returns another COM interface, a factory's InterfaceToClass turns it into a
 * managed wrapper. Both events share one connection-point subscription: the event accessors store
 * delegates and then call Advise or Unadvise, which count subscribers under a lock on this object.
 * The nested sink receives the engine's callbacks and passes them on to the stored delegates.
 * Dispose or the finalizer releases the COM reference and clears pInterface, after which members
 * that reach through it throw NullReferenceException.
 */
#define DEBUG
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using System.Threading;
using System.Runtime.ExceptionServices;


namespace Normenex.JalveRix.CSDK.IproPlus
{
    public class DocumentClassifierClass : IproPlusClass, IDisposable
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IDocumentClassifierClass pInterface;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override Object IproPlusInterface
        {
            [SecuritySafeCritical]
            get { return pInterface; }
        }
        
        [SecuritySafeCritical]
        internal DocumentClassifierClass(Object p)
        {
            strStack = null;
            // The cast throws InvalidCastException when p does not expose
            // IDocumentClassifierClass, so the wrapper is never built around the wrong interface.
            pInterface = (IDocumentClassifierClass)p;
            
            CDebugObjects.Debug(this);
            
            // Event state starts empty, with cookie 0 meaning no connection-point subscription.
            // The sink is created once here, so every Advise call hands the engine the same
            // object.
            iCookieIDocumentClassifierClassEvents = 0;
            iCookieIDocumentClassifierClassEventsRefCount = 0;
            pDocumentAddedHandler = null;
            pDocumentRemovedHandler = null;
            pIDocumentClassifierClassEventsClass = new IDocumentClassifierClassEventsClass(this);
        }
        
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise, where zero means not connected. Unadvise
        /// needs this same value to disconnect.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal int iCookieIDocumentClassifierClassEvents;
        /// <summary>
        /// Subscriptions counted across both events together. The engine connection is torn down
        /// only when this is 1 at an Unadvise call.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal int iCookieIDocumentClassifierClassEventsRefCount;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IDocumentClassifierClassEventsClass pIDocumentClassifierClassEventsClass;
        /// <summary>
        /// Sink object the engine calls back through IDocumentClassifierClassEvents. It keeps
        /// pParent so it can read the delegates stored on the owning wrapper at the moment each
        /// callback arrives.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class IDocumentClassifierClassEventsClass : CEventClass, IDocumentClassifierClassEvents
        {
            public DocumentClassifierClass pParent;
            [SecuritySafeCritical]
            public IDocumentClassifierClassEventsClass(DocumentClassifierClass pparent) 
            {
                pParent = pparent;
            }
            
            [SecuritySafeCritical]
            public virtual void FireDocumentAdded(IDocumentClassifierDocument Document, System.IntPtr UniqueID)
            {
                // With no handler attached the loop is skipped, but Release(Document) below still
                // runs.
                DocumentAddedHandler pHandler = pParent.pDocumentAddedHandler;
                if (pHandler != null)
                {
                    // GetInvocationList returns a snapshot array, so subscribing or unsubscribing
                    // during the loop does not change which handlers this callback visits.
                    Delegate[] pDelegates = pHandler.GetInvocationList();
                    for (int i = 0; i < pDelegates.Length; i++)
                    {
                        Delegate pDelegate = pDelegates[i];
                        if (pDelegate != null)
                        {
                            // Each handler gets its own wrapper, built from a separate
                            // AddRef(Document) call. Any exception a handler throws is swallowed,
                            // so the remaining handlers still run and nothing propagates back into
                            // the engine's callback.
                            try
                            {
                                ((DocumentAddedHandler)pDelegate)(DocumentClassifierDocumentMarshaler.InterfaceToClass(AddRef(Document) as IDocumentClassifierDocument), UniqueID);
                            }
                            catch {}
                        }
                    }
                }
                // Runs once per callback after all handlers, however many wrappers were created
                // above.
                Release(Document);
            }
            [SecuritySafeCritical]
            public virtual void FireDocumentRemoved(IDocumentClassifierDocument Document, System.IntPtr UniqueID)
            {
                // Same dispatch as FireDocumentAdded, but over pDocumentRemovedHandler.
                if (pParent.pDocumentRemovedHandler != null)
                {
                    Delegate[] pDelegates = pParent.pDocumentRemovedHandler.GetInvocationList();
                    for (int i = 0; i < pDelegates.Length; i++)
                    {
                        Delegate pDelegate = pDelegates[i];
                        if (pDelegate != null)
                        {
                            try
                            {
                                ((DocumentRemovedHandler)pDelegate)(DocumentClassifierDocumentMarshaler.InterfaceToClass(AddRef(Document) as IDocumentClassifierDocument), UniqueID);
                            }
                            catch {}
                        }
                    }
                }
                Release(Document);
            }
        }
        /// <summary>
        /// UniqueID is the value the engine passed with the callback, forwarded unchanged.
        /// </summary>
        public delegate void DocumentAddedHandler(DocumentClassifierDocument Document, System.IntPtr UniqueID);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentAddedHandler pDocumentAddedHandler;
        public delegate void DocumentRemovedHandler(DocumentClassifierDocument Document, System.IntPtr UniqueID);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentRemovedHandler pDocumentRemovedHandler;
        
        /// <summary>
        /// Copies the field to a local before releasing and swallows any failure from
        /// ReleaseComObject. It clears pInterface afterwards, so a second Dispose sees null and
        /// releases nothing.
        /// </summary>
        [SecuritySafeCritical]
        private void ReleaseOnDispose()
        {
            try
            {
                IDocumentClassifierClass pLocal;
                
                pLocal = pInterface;
                if (pLocal != null)
                {
                    Marshal.ReleaseComObject((Object)pLocal);
                }
            }
            catch {}
            pInterface = null;
        }
        
        [SecuritySafeCritical]
        private void ReleaseOnFinalize()
        {
            // The constructor sets strStack to null. When it has been filled it is written with
            // Debug.Write, and the #define DEBUG at the top of the file keeps that call compiled
            // in.
            if (strStack != null)
            {
                Debug.Write(strStack);
            }
            try 
            {
                IDocumentClassifierClass pLocal;
                
                pLocal = pInterface;
                if (pLocal != null)
                {
                    Marshal.ReleaseComObject((Object)pLocal);
                }
            }
            catch {}
            pInterface = null;
        }
        
        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // true comes from Dispose() and false from the finalizer. The two paths differ only in
            // the debug output of ReleaseOnFinalize.
            if (A_0)
            {
                if (iCookieIDocumentClassifierClassEvents != 0)
                {
                    iCookieIDocumentClassifierClassEventsRefCount = 1;
                    try
                    {
                        Unadvise(typeof(IDocumentClassifierClassEvents), ref iCookieIDocumentClassifierClassEvents, ref iCookieIDocumentClassifierClassEventsRefCount);
                    }
                    catch
                    {
                    }
                }
                ReleaseOnDispose();
            }
            else
            {
                ReleaseOnFinalize();
            }
        }
        
        public void Dispose()
        {
            Dispose(true);
            // Stops the finalizer from running a second release after an explicit Dispose.
            GC.SuppressFinalize(this);
        }
        
        ~DocumentClassifierClass()
        {
            Dispose(false);
        }
        
        [SecuritySafeCritical]
        public System.Collections.IEnumerator GetEnumerator()
        {
            // A public GetEnumerator is enough for foreach to bind to by pattern. Enumeration
            // itself is delegated to the engine's enumerator.
            return new DocumentClassifierDocumentEnumerator(pInterface.GetEnumerator());
        }
        [SecuritySafeCritical]
        public void GetItem(int Index, out DocumentClassifierDocument Document)
        {
            // Index goes straight to the engine's indexer, and no range check is done here.
            Document = DocumentClassifierDocumentMarshaler.InterfaceToClass(pInterface[Index]);
        }
        public int Count
        {
            [SecuritySafeCritical]
            get { return pInterface.Count; }
        }
        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine)
        {
            Engine = EngineConverter.InterfaceToClass(pInterface.Engine);
        }
        [SecuritySafeCritical]
        public void GetProject(out DocumentClassifierProject Project)
        {
            Project = DocumentClassifierProjectMarshaler.InterfaceToClass(pInterface.Project);
        }
        public bool Editable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            [SecuritySafeCritical]
            get { return pInterface.Editable; }
        }
        public System.IntPtr UniqueID
        {
            [SecuritySafeCritical]
            get { return pInterface.UniqueID; }
        }
        /// <summary>
        /// Identity comes from the engine's UniqueID rather than the wrapper reference, so two
        /// wrappers whose engine objects report the same UniqueID compare equal. null or any other
        /// type gives false.
        /// </summary>
        [SecuritySafeCritical]
        [return: MarshalAs(UnmanagedType.U1)]
        public override  bool Equals( Object obj) 
        {
            var pClass = obj as DocumentClassifierClass;
            if (pClass == null)
            {
                return false;
            }
            System.IntPtr x = UniqueID;
            return (pClass.UniqueID) == x;
        }
        [SecuritySafeCritical]
        public override  int GetHashCode() 
        {
            return UniqueID.GetHashCode();
        }
        public string Name
        {
            [SecuritySafeCritical]
            get { return pInterface.Name; }
            [SecuritySafeCritical]
            set { pInterface.Name = value; }
        }
        public bool Hidden
        {
            [return: MarshalAs(UnmanagedType.U1)]
            [SecuritySafeCritical]
            get { return pInterface.Hidden; }
            [param: MarshalAs(UnmanagedType.U1)]
            [SecuritySafeCritical]
            set { pInterface.Hidden = value; }
        }
        public DCATTRIBUTE[] Attributes
        {
            [SecuritySafeCritical]
            get { return pInterface.Attributes; }
        }
        public string[] Warnings
        {
            [SecuritySafeCritical]
            get { return pInterface.Warnings; }
        }
        [SecuritySafeCritical]
        public DCNGRAM[] GetNGrams([In] LANGUAGES Language)
        {
            return pInterface.GetNGrams(Language);
        }
        [SecuritySafeCritical]
        public void SetNGrams([In] LANGUAGES Language, [In] DCNGRAM[] NGrams)
        {
            pInterface.SetNGrams(Language, (DCNGRAM[])NGrams);
        }
        [SecuritySafeCritical]
        public string GetAttribute([In] string Key)
        {
            return pInterface.GetAttribute(Key);
        }
        [SecuritySafeCritical]
        public void SetAttribute([In] string Key, [In] string Value)
        {
            pInterface.SetAttribute(Key, Value);
        }
        [SecuritySafeCritical]
        public void Remove([In] Object IndexOrDocument)
        {
            pInterface.Remove(DocumentClassifierDocumentClassMarshaler.ObjectToObject(IndexOrDocument));
        }
        [SecuritySafeCritical]
        public void ItemByUniqueID([In] System.IntPtr ID, out DocumentClassifierDocument Document)
        {
            Document = DocumentClassifierDocumentMarshaler.InterfaceToClass(pInterface.ItemByUniqueID(ID));
        }
        [SecuritySafeCritical]
        public void AddFile([In] string File, [In] int Page, out DocumentClassifierDocument Document)
        {
            Document = DocumentClassifierDocumentMarshaler.InterfaceToClass(pInterface.AddFile(File, Page));
        }
        [SecuritySafeCritical]
        public void AddImage([In] ImageFile File, [In] int Page, out DocumentClassifierDocument Document)
        {
            // Incoming wrappers are turned back into COM interfaces with ClassToInterface, the
            // reverse of the InterfaceToClass used for the returned document.
            Document = DocumentClassifierDocumentMarshaler.InterfaceToClass(pInterface.AddImage(ImageFileMarshaler.ClassToInterface(File), Page));
        }
        [SecuritySafeCritical]
        public void AddPage([In] Page Page, out DocumentClassifierDocument Document)
        {
            Document = DocumentClassifierDocumentMarshaler.InterfaceToClass(pInterface.AddPage(PageClassMarshaler.ClassToInterface(Page)));
        }
        public event DocumentAddedHandler OnDocumentAdded
        {
            [SecuritySafeCritical]
            add
            {
                // The delegate is stored before Advise, so a callback arriving as soon as the
                // connection opens already finds the handler.
                pDocumentAddedHandler = (DocumentAddedHandler)Delegate.Combine(pDocumentAddedHandler, value);
                Advise(typeof(IDocumentClassifierClassEvents), ref iCookieIDocumentClassifierClassEvents, ref iCookieIDocumentClassifierClassEventsRefCount, pIDocumentClassifierClassEventsClass);
            }
            [SecuritySafeCritical]
            remove
            {
                // Removing lowers the count shared with OnDocumentRemoved. The engine connection
                // closes only when the last subscription across both events is removed.
                if (pDocumentAddedHandler != (pDocumentAddedHandler = (DocumentAddedHandler)Delegate.Remove(pDocumentAddedHandler, value)))
                    Unadvise(typeof(IDocumentClassifierClassEvents), ref iCookieIDocumentClassifierClassEvents, ref iCookieIDocumentClassifierClassEventsRefCount);
            }
        }
        public event DocumentRemovedHandler OnDocumentRemoved
        {
            [SecuritySafeCritical]
            add
            {
                pDocumentRemovedHandler = (DocumentRemovedHandler)Delegate.Combine(pDocumentRemovedHandler, value);
                Advise(typeof(IDocumentClassifierClassEvents), ref iCookieIDocumentClassifierClassEvents, ref iCookieIDocumentClassifierClassEventsRefCount, pIDocumentClassifierClassEventsClass);
            }
            [SecuritySafeCritical]
            remove
            {
                if (pDocumentRemovedHandler != (pDocumentRemovedHandler = (DocumentRemovedHandler)Delegate.Remove(pDocumentRemovedHandler, value)))
                    Unadvise(typeof(IDocumentClassifierClassEvents), ref iCookieIDocumentClassifierClassEvents, ref iCookieIDocumentClassifierClassEventsRefCount);
            }
        }
        [SecuritySafeCritical]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Advise(Type type, ref int iCookie, ref int iRefCount, Object pEvents)
        {
            // Locks on this wrapper so concurrent subscribers cannot both see cookie 0 and connect
            // twice. The first subscription finds the connection point by the GUID of the events
            // interface, registers the sink and keeps the cookie, and later ones only raise the
            // count. For example, adding OnDocumentAdded connects and sets the count to 1, then
            // adding OnDocumentRemoved just makes it 2.
            Monitor.Enter(this);
            try
            {
                if (iCookie == 0)
                {
                    IConnectionPoint pIConnectionPoint = null;
                    IConnectionPointContainer pIConnectionPointContainer = (IConnectionPointContainer)pInterface;
                    Guid guid = type.GUID;
                    
                    pIConnectionPointContainer.FindConnectionPoint(ref guid, out pIConnectionPoint);
                    pIConnectionPoint.Advise(pEvents, out iCookie);
                    // The connection point is released at once because only the cookie is kept,
                    // and Unadvise looks the point up again.
                    Marshal.ReleaseComObject(pIConnectionPoint);
                    if (iCookie != 0)
                    {
                        // Counted only when the engine returned a non-zero cookie.
                        iRefCount = iRefCount + 1;
                    }
                }
                else
                {
                    iRefCount = iRefCount + 1;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        [SecuritySafeCritical]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Unadvise(Type type, ref int iCookie, ref int iRefCount)
        {
            Monitor.Enter(this);
            try
            {
                // Continuing the Advise example, with a count of 2 the first removal only lowers
                // it to 1. The second finds a count of 1, disconnects with the stored cookie and
                // resets it to 0, leaving the count at 0, so a later add reconnects.
                if (iCookie != 0 && iRefCount == 1)
                {
                    IConnectionPoint pIConnectionPoint = null;
                    IConnectionPointContainer pIConnectionPointContainer = (IConnectionPointContainer)pInterface;
                    Guid guid = type.GUID;
                    
                    pIConnectionPointContainer.FindConnectionPoint(ref guid, out pIConnectionPoint);
                    pIConnectionPoint.Unadvise(iCookie);
                    Marshal.ReleaseComObject(pIConnectionPoint);
                    iCookie = 0;
                }
                if (iRefCount > 0)
                {
                    iRefCount = iRefCount - 1;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }
}
