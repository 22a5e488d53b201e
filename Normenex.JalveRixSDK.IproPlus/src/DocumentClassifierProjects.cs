/*
 * Wraps the engine's collection of document classifier projects: lookups, Add, Open, Remove and
 * enumeration forward to the held COM interface pInterface, and returned engine projects come back
 * wrapped in managed project objects. The three project events share one connection-point
 * subscription. Each event's add accessor stores the handler and calls Advise, which connects the
 * nested sink object only while no cookie is held; remove calls Unadvise, which disconnects when
 * the count is down to one. The engine calls the sink's Fire methods, which read the parent's
 * handler fields and invoke every handler. Dispose releases the COM interface and leaves
 * pInterface null.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using System.Security.Permissions;
using System.Threading;

namespace Normenex.JalveRix.CSDK.IproPlus
{
  /// <summary>
  /// Holds one engine collection interface plus the event bookkeeping; the instance itself is the
  /// Monitor lock taken by Advise and Unadvise, so outside code locking on it would contend with
  /// event subscription.
  /// </summary>
  public class DocumentClassifierProjects : IproPlusClass, IDisposable
	{
		/// <summary>
		/// Connection cookie returned by the connection point; zero means no sink is connected, and
		/// Advise and Unadvise test that value to decide whether to connect or disconnect.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		internal int iCookieIDocumentClassifierProjectsEvents;

		/// <summary>
		/// Number of subscriptions sharing the single connection, summed over all three events; for
		/// example one OnProjectAdded and two OnProjectRemoved handlers give 3.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		internal int iCookieIDocumentClassifierProjectsEventsRefCount;

		/// <summary>
		/// Engine collection interface every member forwards to; both release paths set it to null,
		/// so member calls after Dispose throw NullReferenceException.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		internal IDocumentClassifierProjects pInterface;

		/// <summary>
		/// Multicast handler list, one field per event; the sink reads these fields when it fires,
		/// so a handler added or removed later affects the next notification.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		internal DocumentClassifierProjects.ProjectAddedHandler pProjectAddedHandler;

		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		internal DocumentClassifierProjects.ProjectRemovedHandler pProjectRemovedHandler;

		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		internal DocumentClassifierProjects.ProjectNameChangedHandler pProjectNameChangedHandler;

		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		internal DocumentClassifierProjects.IDocumentClassifierProjectsEventsClass pIDocumentClassifierProjectsEventsClass;

		/// <summary>
		/// Returns the held interface to the base class, or null once it has been released.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		internal override object IproPlusInterface
		{
			[SecuritySafeCritical]
			get
			{
				return pInterface;
			}
		}

        /// <summary>
        /// The cast throws InvalidCastException if p does not implement
        /// IDocumentClassifierProjects. Cookie and count start at zero, meaning not connected, and
        /// the one sink created here is reused by every Advise call, so the engine always calls the
        /// same sink object.
        /// </summary>
        [SecuritySafeCritical]
    internal DocumentClassifierProjects(Object p)
        {
            strStack = null;
            pInterface = (IDocumentClassifierProjects)p;
            CDebugObjects.Debug(this);
            iCookieIDocumentClassifierProjectsEvents = 0;
            iCookieIDocumentClassifierProjectsEventsRefCount = 0;
            this.pProjectAddedHandler = null;
            this.pProjectRemovedHandler = null;
            this.pProjectNameChangedHandler = null;
            this.pIDocumentClassifierProjectsEventsClass = new DocumentClassifierProjects.IDocumentClassifierProjectsEventsClass(this);
    }

		/// <summary>
		/// Release path for disposing true: any exception from ReleaseComObject is swallowed and
		/// pInterface is cleared anyway, so a second Dispose finds null and leaves the COM object
		/// alone.
		/// </summary>
		[SecuritySafeCritical]
		private void ReleaseInterface()
		{
			try
			{
				IDocumentClassifierProjects documentClassifierProject = this.pInterface;
				if (documentClassifierProject != null)
				{
					Marshal.ReleaseComObject(documentClassifierProject);
				}
			}
			catch
			{
			}
			this.pInterface = null;
		}

        /// <summary>
        /// Release path for disposing false; same steps as ReleaseInterface, but it first writes
        /// strStack to the debug output when it was set.
        /// </summary>
        [SecuritySafeCritical]
        private void ReleaseInterfaceOnFinalize()
        {
            if (strStack != null)
            {
                Debug.Write(strStack);
            }
            try
            {
                IDocumentClassifierProjects documentClassifierProject = this.pInterface;
                if (documentClassifierProject != null)
                {
                    Marshal.ReleaseComObject(documentClassifierProject);
                }
            }
            catch
            {
            }
            this.pInterface = null;
        }

        /// <summary>
        /// Calls the engine's GetEnumerator each time and wraps that result in a new object.
        /// </summary>
        [SecuritySafeCritical]
        public IEnumerator GetEnumerator()
        {
            return new DocumentClassifierProjectEnumerator(this.pInterface.GetEnumerator());
        }

        /// <summary>
        /// Index reaches the engine indexer unchanged; no base or range check happens in this
        /// wrapper.
        /// </summary>
        [SecuritySafeCritical]
        public void GetItem(int Index, [Out] out DocumentClassifierProject DocumentClassifierProject)
        {
            DocumentClassifierProject = DocumentClassifierProjectMarshaler.InterfaceToClass(this.pInterface[Index]);
        }

        /// <summary>
        /// Read from the engine on every access, not cached.
        /// </summary>
        public int Count
        {
            [SecuritySafeCritical]
            get
            {
                return this.pInterface.Count;
            }
        }

        [SecuritySafeCritical]
        public void GetEngine([Out] out Engine Engine)
        {
            Engine = EngineConverter.InterfaceToClass(this.pInterface.Engine);
        }

        /// <summary>
        /// SettingManager defaults to null when omitted; the project the engine creates comes back
        /// wrapped in the out parameter.
        /// </summary>
        [SecuritySafeCritical]
        public void Add([In] string Name, [In][Optional][DefaultParameterValue(null)] SettingManager SettingManager, [Out] out DocumentClassifierProject DocumentClassifierProject)
        {
            DocumentClassifierProject = DocumentClassifierProjectMarshaler.InterfaceToClass(this.pInterface.Add(Name, SettingManagerClassMarshaler.ClassToInterface(SettingManager)));
        }

        [SecuritySafeCritical]
        public void Remove([In] object Item)
        {
            this.pInterface.Remove(DocumentClassifierProjectClassMarshaler.ObjectToObject(Item));
        }

        [SecuritySafeCritical]
        public void RemoveAll()
        {
            this.pInterface.RemoveAll();
        }

        /// <summary>
        /// Optional arguments default to no embedding document, no setting manager and Editable
        /// false; the engine project that opens comes back wrapped in the out parameter.
        /// </summary>
        [SecuritySafeCritical]
        public void Open([In] string Project, [In][Optional][DefaultParameterValue(null)] Document EmbeddingDocument, [In][Optional][DefaultParameterValue(null)] SettingManager SettingManager, [In][Optional][MarshalAs(UnmanagedType.U1), DefaultParameterValue(false)] bool Editable, [Out] out DocumentClassifierProject DocumentClassifierProject)
        {
            DocumentClassifierProject = DocumentClassifierProjectMarshaler.InterfaceToClass(this.pInterface.Open(Project, DocumentMarshaler.ClassToInterface(EmbeddingDocument), SettingManagerClassMarshaler.ClassToInterface(SettingManager), Editable));
        }

        /// <summary>
        /// ID is an IntPtr, the same type as the UniqueID given to the event handlers below.
        /// </summary>
        [SecuritySafeCritical]
        public void ItemByUniqueID([In] IntPtr ID, [Out] out DocumentClassifierProject DocumentClassifierProject)
        {
            DocumentClassifierProject = DocumentClassifierProjectMarshaler.InterfaceToClass(this.pInterface.ItemByUniqueID(ID));
        }

    /// <summary>
    /// Adding a handler appends it to the list, then counts one more subscription through Advise;
    /// removing takes it out and calls Unadvise. Each add and each remove changes the shared count,
    /// so adds and removes must be paired for the connection to close.
    /// </summary>
    public event ProjectAddedHandler OnProjectAdded
        {
            [SecuritySafeCritical]
            add
            {
                this.pProjectAddedHandler = (DocumentClassifierProjects.ProjectAddedHandler)Delegate.Combine(this.pProjectAddedHandler, value);
                // All three events pass the IDocumentClassifierProjectsEvents type, the same
                // cookie, count and sink, so one connection delivers every notification.
                this.Advise(typeof(IDocumentClassifierProjectsEvents), ref this.iCookieIDocumentClassifierProjectsEvents, ref this.iCookieIDocumentClassifierProjectsEventsRefCount, this.pIDocumentClassifierProjectsEventsClass);
            }
            [SecuritySafeCritical]
            remove
            {
                if (this.pProjectAddedHandler != (this.pProjectAddedHandler = (DocumentClassifierProjects.ProjectAddedHandler)Delegate.Remove(this.pProjectAddedHandler, value)))
                    this.Unadvise(typeof(IDocumentClassifierProjectsEvents), ref this.iCookieIDocumentClassifierProjectsEvents, ref this.iCookieIDocumentClassifierProjectsEventsRefCount);
            }
        }

    /// <summary>
    /// Same pattern as OnProjectAdded, with its own handler field but the shared connection and
    /// count.
    /// </summary>
    public event ProjectRemovedHandler OnProjectRemoved
        {
            [SecuritySafeCritical]
            add
            {
                this.pProjectRemovedHandler = (DocumentClassifierProjects.ProjectRemovedHandler)Delegate.Combine(this.pProjectRemovedHandler, value);
                this.Advise(typeof(IDocumentClassifierProjectsEvents), ref this.iCookieIDocumentClassifierProjectsEvents, ref this.iCookieIDocumentClassifierProjectsEventsRefCount, this.pIDocumentClassifierProjectsEventsClass);
            }
            [SecuritySafeCritical]
            remove
            {
                if (this.pProjectRemovedHandler != (this.pProjectRemovedHandler = (DocumentClassifierProjects.ProjectRemovedHandler)Delegate.Remove(this.pProjectRemovedHandler, value)))
                    this.Unadvise(typeof(IDocumentClassifierProjectsEvents), ref this.iCookieIDocumentClassifierProjectsEvents, ref this.iCookieIDocumentClassifierProjectsEventsRefCount);
            }
        }

    /// <summary>
    /// Same pattern again for renames, using the shared connection and count.
    /// </summary>
    public event ProjectNameChangedHandler OnProjectNameChanged
        {
            [SecuritySafeCritical]
            add
            {
                this.pProjectNameChangedHandler = (DocumentClassifierProjects.ProjectNameChangedHandler)Delegate.Combine(this.pProjectNameChangedHandler, value);
                this.Advise(typeof(IDocumentClassifierProjectsEvents), ref this.iCookieIDocumentClassifierProjectsEvents, ref this.iCookieIDocumentClassifierProjectsEventsRefCount, this.pIDocumentClassifierProjectsEventsClass);
            }
            [SecuritySafeCritical]
            remove
            {
                if (this.pProjectNameChangedHandler != (this.pProjectNameChangedHandler = (DocumentClassifierProjects.ProjectNameChangedHandler)Delegate.Remove(this.pProjectNameChangedHandler, value)))
                    this.Unadvise(typeof(IDocumentClassifierProjectsEvents), ref this.iCookieIDocumentClassifierProjectsEvents, ref this.iCookieIDocumentClassifierProjectsEventsRefCount);
            }
        }

        /// <summary>
        /// Connects the sink only when iCookie is zero, inside a Monitor lock on this, so two first
        /// subscribers on different threads cannot both connect. Example: the first subscription
        /// finds the connection point, advises, stores the cookie and makes the count 1; a second
        /// subscription only raises the count to 2.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), SecuritySafeCritical]
        internal void Advise(Type type, ref int iCookie, ref int iRefCount, object pEvents)
        {
            Monitor.Enter(this);
            try
            {
                if (iCookie == 0)
                {
                    IConnectionPoint connectionPoint = null;
                    // The cast queries the COM object and throws InvalidCastException if it
                    // exposes no connection points; the finally block still releases the lock.
                    IConnectionPointContainer connectionPointContainer = (IConnectionPointContainer)this.pInterface;
                    Guid guid = type.GUID;
                    connectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
                    connectionPoint.Advise(pEvents, out iCookie);
                    // The connection point is needed only for this call; the stored cookie alone
                    // identifies the connection later.
                    Marshal.ReleaseComObject(connectionPoint);
                    // A zero cookie leaves the count untouched, so the next Advise tries to
                    // connect again.
                    if (iCookie != 0)
                    {
                        iRefCount++;
                    }
                }
                else
                {
                    iRefCount++;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Disconnects only when this is the last counted subscription. Example: count 2 drops to 1
        /// and the connection stays; the next call sees count 1, unadvises, resets the cookie to 0
        /// and the count to 0, so a later Advise reconnects.
        /// </summary>
        [SecuritySafeCritical, EditorBrowsable(EditorBrowsableState.Never)]
    internal void Unadvise(Type type, ref int iCookie, ref int iRefCount)
        {
            Monitor.Enter(this);
            try
            {
                if (iCookie != 0 && iRefCount == 1)
                {
                    IConnectionPoint connectionPoint = null;
                    IConnectionPointContainer connectionPointContainer = (IConnectionPointContainer)this.pInterface;
                    Guid guid = type.GUID;
                    connectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
                    connectionPoint.Unadvise(iCookie);
                    Marshal.ReleaseComObject(connectionPoint);
                    iCookie = 0;
                }
                // Decremented on every call while any subscription is counted, never below zero.
                if (iRefCount > 0)
                {
                    iRefCount--;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// disposing true comes from the public Dispose; false takes the release path that also
        /// prints strStack.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                if (this.iCookieIDocumentClassifierProjectsEvents != 0)
                {
                    this.iCookieIDocumentClassifierProjectsEventsRefCount = 1;
                    try
                    {
                        this.Unadvise(typeof(IDocumentClassifierProjectsEvents), ref this.iCookieIDocumentClassifierProjectsEvents, ref this.iCookieIDocumentClassifierProjectsEventsRefCount);
                    }
                    catch
                    {
                    }
                }
                this.ReleaseInterface();
                return;
            }
            this.ReleaseInterfaceOnFinalize();
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Stops the runtime from finalizing this object, since its interface has already been
            // released.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Signatures the sink invokes: each receives a newly wrapped project and the engine's
        /// UniqueID, and the rename handler also receives the new name.
        /// </summary>
        public delegate void ProjectAddedHandler(DocumentClassifierProject DocumentClassifierProject, IntPtr UniqueID);

        public delegate void ProjectNameChangedHandler(DocumentClassifierProject DocumentClassifierProject, IntPtr UniqueID, string Name);

        public delegate void ProjectRemovedHandler(DocumentClassifierProject DocumentClassifierProject, IntPtr UniqueID);

        /// <summary>
        /// Sink the engine calls through IDocumentClassifierProjectsEvents; it stores no handlers
        /// itself and forwards each notification to the matching handler field of pParent.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class IDocumentClassifierProjectsEventsClass : CEventClass, IDocumentClassifierProjectsEvents
        {
            public DocumentClassifierProjects pParent;

            [SecuritySafeCritical]
            public IDocumentClassifierProjectsEventsClass(DocumentClassifierProjects pparent)
            {
                this.pParent = pparent;
            }

            /// <summary>
            /// Takes a snapshot of the invocation list, so handlers changed during firing don't
            /// affect this round. Each handler gets its own wrapper built after CEventClass.AddRef
            /// on the incoming interface, and any exception it throws is swallowed so the remaining
            /// handlers still run and nothing propagates back to the engine.
            /// </summary>
            [SecuritySafeCritical]
            public virtual void FireProjectAdded(IDocumentClassifierProject DocumentClassifierProject, [In] IntPtr UniqueID)
            {
                if (this.pParent.pProjectAddedHandler != null)
                {
                    Delegate[] invocationList = this.pParent.pProjectAddedHandler.GetInvocationList();
                    for (int i = 0; i < (int)invocationList.Length; i++)
                    {
                        Delegate @delegate = invocationList[i];
                        if (@delegate != null)
                        {
                            try
                            { 
                                ((ProjectAddedHandler)@delegate)(DocumentClassifierProjectMarshaler.InterfaceToClass(CEventClass.AddRef(DocumentClassifierProject) as IDocumentClassifierProject), UniqueID);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                // Called once per notification, whether or not any handler was attached.
                CEventClass.Release(DocumentClassifierProject);
            }

            /// <summary>
            /// Same pattern as FireProjectAdded, for the removed-project handlers.
            /// </summary>
            [SecuritySafeCritical]
            public virtual void FireProjectRemoved(IDocumentClassifierProject DocumentClassifierProject, [In] IntPtr UniqueID)
            {
                if (this.pParent.pProjectRemovedHandler != null)
                {
                    Delegate[] invocationList = this.pParent.pProjectRemovedHandler.GetInvocationList();
                    for (int i = 0; i < (int)invocationList.Length; i++)
                    {
                        Delegate @delegate = invocationList[i];
                        if (@delegate != null)
                        {
                            try { 
                                (@delegate as ProjectRemovedHandler)(DocumentClassifierProjectMarshaler.InterfaceToClass(CEventClass.AddRef(DocumentClassifierProject) as IDocumentClassifierProject), UniqueID);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                CEventClass.Release(DocumentClassifierProject);
            }

            /// <summary>
            /// Same pattern again; Name arrives as a BSTR marshaled to a string and each handler
            /// receives it unchanged.
            /// </summary>
            [SecuritySafeCritical]
            public virtual void FireProjectNameChanged(IDocumentClassifierProject DocumentClassifierProject, [In] IntPtr UniqueID, [MarshalAs(UnmanagedType.BStr), In] string Name)
            {
                if (this.pParent.pProjectNameChangedHandler != null)
                {
                    Delegate[] invocationList = this.pParent.pProjectNameChangedHandler.GetInvocationList();
                    for (int i = 0; i < (int)invocationList.Length; i++)
                    {
                        Delegate @delegate = invocationList[i];
                        if (@delegate != null)
                        {
                            try { 
                                (@delegate as ProjectNameChangedHandler)(DocumentClassifierProjectMarshaler.InterfaceToClass(CEventClass.AddRef(DocumentClassifierProject) as IDocumentClassifierProject), UniqueID, Name);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                CEventClass.Release(DocumentClassifierProject);
            }
        }
    }
}
