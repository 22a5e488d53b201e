/*
 * Wraps one document classifier project of the engine: a named collection of classes. Managed
 * callers can enumerate, add, look up and remove its classes, read and rename it, and subscribe to
 * class added and removed notifications. Every member forwards to pInterface, and returned class
 * interfaces come back wrapped by the class factory. Both events share one connection-point
 * subscription counted under a lock on this object; the nested sink receives the engine's
 * callbacks and passes them to the stored delegates. Dispose or the finalizer releases the COM
 * reference and clears pInterface, after which members that reach through it throw
 * NullReferenceException.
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
    public class DocumentClassifierProject : IproPlusClass, IDisposable
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IDocumentClassifierProject pInterface;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override Object IproPlusInterface
        {
            [SecuritySafeCritical]
            get { return pInterface; }
        }

        [SecuritySafeCritical]
        internal DocumentClassifierProject(Object p)
        {
            strStack = null;
            // The cast throws InvalidCastException when p does not expose
            // IDocumentClassifierProject.
            pInterface = (IDocumentClassifierProject)p;

            CDebugObjects.Debug(this);

            // No subscription yet; the one sink created here is handed to every Advise call.
            iCookieIDocumentClassifierProjectEvents = 0;
            iCookieIDocumentClassifierProjectEventsRefCount = 0;
            pClassAddedHandler = null;
            pClassRemovedHandler = null;
            pIDocumentClassifierProjectEventsClass = new IDocumentClassifierProjectEventsClass(this);
        }

        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise; zero means not connected.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal int iCookieIDocumentClassifierProjectEvents;
        /// <summary>
        /// Subscriptions counted across both events together.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal int iCookieIDocumentClassifierProjectEventsRefCount;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IDocumentClassifierProjectEventsClass pIDocumentClassifierProjectEventsClass;

        /// <summary>
        /// Sink object the engine calls back through IDocumentClassifierProjectEvents. It reads the
        /// delegates stored on pParent at the moment each callback arrives.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class IDocumentClassifierProjectEventsClass : CEventClass, IDocumentClassifierProjectEvents
        {
            public DocumentClassifierProject pParent;
            [SecuritySafeCritical]
            public IDocumentClassifierProjectEventsClass(DocumentClassifierProject pparent)
            {
                pParent = pparent;
            }

            [SecuritySafeCritical]
            public virtual void FireClassAdded(IDocumentClassifierClass Class, System.IntPtr UniqueID)
            {
                if (pParent.pClassAddedHandler != null)
                {
                    Delegate[] pDelegates = pParent.pClassAddedHandler.GetInvocationList();
                    for (int i = 0; i < pDelegates.Length; i++)
                    {
                        Delegate pDelegate = pDelegates[i];
                        if (pDelegate != null)
                        {
                            // Each handler gets its own wrapper over a separate AddRef; handler
                            // exceptions are swallowed so the rest still run.
                            try
                            {
                                ((ClassAddedHandler)pDelegate)(DocumentClassifierClassMarshaler.InterfaceToClass(AddRef(Class) as IDocumentClassifierClass), UniqueID);
                            }
                            catch {}
                        }
                    }
                }
                // The engine's own reference is given back once per callback.
                Release(Class);
            }
            [SecuritySafeCritical]
            public virtual void FireClassRemoved(IDocumentClassifierClass Class, System.IntPtr UniqueID)
            {
                // Same dispatch as FireClassAdded, but over pClassRemovedHandler.
                if (pParent.pClassRemovedHandler != null)
                {
                    Delegate[] pDelegates = pParent.pClassRemovedHandler.GetInvocationList();
                    for (int i = 0; i < pDelegates.Length; i++)
                    {
                        Delegate pDelegate = pDelegates[i];
                        if (pDelegate != null)
                        {
                            try
                            {
                                ((ClassRemovedHandler)pDelegate)(DocumentClassifierClassMarshaler.InterfaceToClass(AddRef(Class) as IDocumentClassifierClass), UniqueID);
                            }
                            catch {}
                        }
                    }
                }
                Release(Class);
            }
        }
        public delegate void ClassAddedHandler(DocumentClassifierClass Class, System.IntPtr UniqueID);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ClassAddedHandler pClassAddedHandler;
        public delegate void ClassRemovedHandler(DocumentClassifierClass Class, System.IntPtr UniqueID);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ClassRemovedHandler pClassRemovedHandler;

        /// <summary>
        /// Walks the engine's class enumerator and hands out each IDocumentClassifierClass wrapped
        /// in a new DocumentClassifierClass; other items pass through unchanged.
        /// </summary>
        private class ClassEnumerator : IEnumerator, IDisposable
        {
            private IEnumerator pEnum;

            public ClassEnumerator(IEnumerator pEnumerator)
            {
                pEnum = pEnumerator;
            }

            public virtual object Current
            {
                [SecuritySafeCritical]
                get
                {
                    object val = pEnum.Current;
                    IDocumentClassifierClass pClass = val as IDocumentClassifierClass;
                    if (pClass != null)
                    {
                        return new DocumentClassifierClass(pClass);
                    }
                    return val;
                }
            }

            public virtual bool MoveNext()
            {
                return pEnum.MoveNext();
            }

            public virtual void Reset()
            {
                pEnum.Reset();
            }

            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                if (disposing)
                {
                    // Only an explicit Dispose releases the engine enumerator behind the adapter.
                    ICustomAdapter pAdapter = pEnum as ICustomAdapter;
                    if (pAdapter != null)
                    {
                        Marshal.ReleaseComObject(pAdapter.GetUnderlyingObject());
                    }
                }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Releases through a local copy, ignores release failures, then nulls the field so a
        /// repeated Dispose does nothing.
        /// </summary>
        [SecuritySafeCritical]
        private void ReleaseOnDispose()
        {
            try
            {
                IDocumentClassifierProject pLocal;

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
            // Writes strStack only when it was set after the constructor cleared it.
            if (strStack != null)
            {
                Debug.Write(strStack);
            }
            try
            {
                IDocumentClassifierProject pLocal;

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
            if (A_0)
            {
                if (iCookieIDocumentClassifierProjectEvents != 0)
                {
                    iCookieIDocumentClassifierProjectEventsRefCount = 1;
                    try
                    {
                        Unadvise(typeof(IDocumentClassifierProjectEvents), ref iCookieIDocumentClassifierProjectEvents, ref iCookieIDocumentClassifierProjectEventsRefCount);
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
            // Prevents the finalizer from releasing again after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        ~DocumentClassifierProject()
        {
            Dispose(false);
        }

        [SecuritySafeCritical]
        public System.Collections.IEnumerator GetEnumerator()
        {
            // A public GetEnumerator lets foreach walk the project's classes by pattern.
            return new ClassEnumerator(pInterface.GetEnumerator());
        }
        [SecuritySafeCritical]
        public void GetItem(int Index, out DocumentClassifierClass Class)
        {
            // Index goes straight to the engine's indexer, and no range check is done here.
            Class = DocumentClassifierClassMarshaler.InterfaceToClass(pInterface[Index]);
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
        public System.IntPtr UniqueID
        {
            [SecuritySafeCritical]
            get { return pInterface.UniqueID; }
        }
        /// <summary>
        /// Two wrappers are equal when their engine objects report the same UniqueID; null or any
        /// other type gives false.
        /// </summary>
        [SecuritySafeCritical]
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(Object obj)
        {
            var pProject = obj as DocumentClassifierProject;
            if (pProject == null)
            {
                return false;
            }
            System.IntPtr x = UniqueID;
            return (pProject.UniqueID) == x;
        }
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            // IntPtr.GetHashCode rather than an (int) cast, which overflows for 64-bit values
            // beyond the int range.
            return UniqueID.GetHashCode();
        }
        public bool Editable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            [SecuritySafeCritical]
            get { return pInterface.Editable; }
        }
        public string Name
        {
            [SecuritySafeCritical]
            get { return pInterface.Name; }
            [SecuritySafeCritical]
            set { pInterface.Name = value; }
        }
        [SecuritySafeCritical]
        public void Add([In] string Name, out DocumentClassifierClass Class)
        {
            Class = DocumentClassifierClassMarshaler.InterfaceToClass(pInterface.Add(Name));
        }
        [SecuritySafeCritical]
        public void Remove([In] Object IndexOrClass)
        {
            // A class wrapper is passed down as its engine interface; an index or anything else
            // goes through unchanged.
            DocumentClassifierClass pClass = IndexOrClass as DocumentClassifierClass;
            pInterface.Remove(pClass != null ? (Object)pClass.pInterface : IndexOrClass);
        }
        [SecuritySafeCritical]
        public void ItemByUniqueID([In] System.IntPtr ID, out DocumentClassifierClass Class)
        {
            Class = DocumentClassifierClassMarshaler.InterfaceToClass(pInterface.ItemByUniqueID(ID));
        }
        public event ClassAddedHandler OnClassAdded
        {
            [SecuritySafeCritical]
            add
            {
                // The delegate is stored before Advise, so an early callback already finds it.
                pClassAddedHandler = (ClassAddedHandler)Delegate.Combine(pClassAddedHandler, value);
                Advise(typeof(IDocumentClassifierProjectEvents), ref iCookieIDocumentClassifierProjectEvents, ref iCookieIDocumentClassifierProjectEventsRefCount, pIDocumentClassifierProjectEventsClass);
            }
            [SecuritySafeCritical]
            remove
            {
                if (pClassAddedHandler != (pClassAddedHandler = (ClassAddedHandler)Delegate.Remove(pClassAddedHandler, value)))
                    Unadvise(typeof(IDocumentClassifierProjectEvents), ref iCookieIDocumentClassifierProjectEvents, ref iCookieIDocumentClassifierProjectEventsRefCount);
            }
        }
        public event ClassRemovedHandler OnClassRemoved
        {
            [SecuritySafeCritical]
            add
            {
                pClassRemovedHandler = (ClassRemovedHandler)Delegate.Combine(pClassRemovedHandler, value);
                Advise(typeof(IDocumentClassifierProjectEvents), ref iCookieIDocumentClassifierProjectEvents, ref iCookieIDocumentClassifierProjectEventsRefCount, pIDocumentClassifierProjectEventsClass);
            }
            [SecuritySafeCritical]
            remove
            {
                if (pClassRemovedHandler != (pClassRemovedHandler = (ClassRemovedHandler)Delegate.Remove(pClassRemovedHandler, value)))
                    Unadvise(typeof(IDocumentClassifierProjectEvents), ref iCookieIDocumentClassifierProjectEvents, ref iCookieIDocumentClassifierProjectEventsRefCount);
            }
        }
        [SecuritySafeCritical]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Advise(Type type, ref int iCookie, ref int iRefCount, Object pEvents)
        {
            // The first subscription connects the sink and keeps the cookie; later ones only raise
            // the count. The lock keeps two first subscribers from both connecting.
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
                    Marshal.ReleaseComObject(pIConnectionPoint);
                    if (iCookie != 0)
                    {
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
                // Only the last counted subscription disconnects and resets the cookie.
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
                iRefCount = iRefCount - 1;
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }
}
