/*
 * Wraps the engine's COM collection of form template libraries in a managed class. Each member
 * casts the stored pInterface reference to IFormTemplateLibraries, forwards the call, and wraps
 * any returned library or engine in its managed class. The three events share one connection-point
 * subscription: Advise sets it up for the first subscriber, and Unadvise removes it when the
 * shared reference count drops from one. A nested sink object receives the engine's callbacks and
 * passes them to the handlers stored on this instance. Dispose releases the COM reference and sets
 * pInterface to null, so forwarding members throw NullReferenceException if called afterwards.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Diagnostics;
using System.Collections;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Threading;
using System.Runtime.InteropServices.ComTypes;

namespace Normenex.JalveRix.CSDK.IproPlus
{
	public class FormTemplateLibraries : IproPlusClass , IDisposable
	{
        /// <summary>
        /// Cookie returned by the connection point's Advise; zero means no live subscription, and
        /// Unadvise passes it back to disconnect.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIFormTemplateLibrariesEvents = 0;

        /// <summary>
        /// Counts subscriptions across all three events, since they share one cookie. Example:
        /// adding one handler to each event gives 1, 2, 3; removing them gives 2, 1, and then 0,
        /// which also disconnects.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIFormTemplateLibrariesEventsRefCount = 0;

        /// <summary>
        /// Sink handed to Advise; created once per instance so every subscription registers the
        /// same object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IFormTemplateLibrariesEventsClass pIFormTemplateLibrariesEventsClass = null;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IFormTemplateLibraries pInterface = null;

        /// <summary>
        /// Combined invocation lists read by the sink's Fire methods when the engine raises a
        /// notice.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LibraryAddedHandler pLibraryAddedHandler = null;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LibraryRemovedHandler pLibraryRemovedHandler = null;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LibraryNameChangedHandler pLibraryNameChangedHandler = null;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            [SecuritySafeCritical]
            get { return this.pInterface; }
        }

        [SecuritySafeCritical]
        internal FormTemplateLibraries( // constructor
            object p // Object to store into class
            )
        {
            this.strStack = null;

            // The cast throws InvalidCastException if p does not expose IFormTemplateLibraries, so
            // construction fails rather than producing a broken wrapper.
            this.pInterface = (IFormTemplateLibraries)p;
            CDebugObjects.Debug(this);

            this.iCookieIFormTemplateLibrariesEvents = 0;
            this.iCookieIFormTemplateLibrariesEventsRefCount = 0;
            this.pLibraryAddedHandler = null;
            this.pLibraryRemovedHandler = null;
            this.pLibraryNameChangedHandler = null;

            // The sink keeps a back reference to this instance, so its Fire methods always read
            // the handler fields as they are at callback time.
            this.pIFormTemplateLibrariesEventsClass = new IFormTemplateLibrariesEventsClass(this);

        }

        [SecuritySafeCritical]
        private void ReleaseInterface()
        {
            // Exceptions from ReleaseComObject are swallowed, and pInterface is still cleared, so
            // a second Dispose finds null and does nothing.
            try
            {
                if (this.pInterface != null)
                {
                    Marshal.ReleaseComObject((IFormTemplateLibraries)this.pInterface);
                }
            }
            catch { }

            this.pInterface = null;
        }

        [SecuritySafeCritical]
        private void ReleaseInterfaceOnFinalize()
        {
            // On the finalizer path, a recorded strStack is written to debug output before the
            // reference is released.
            if (this.strStack != null)
            {
                Debug.Write(this.strStack);
            }

            try
            {
                if (this.pInterface != null)
                {
                    Marshal.ReleaseComObject((IFormTemplateLibraries)this.pInterface);
                }
            }
            catch { }

            this.pInterface = null;
        }

		[SecuritySafeCritical]
		public IEnumerator GetEnumerator()
		{
            // Returning IEnumerator from a public GetEnumerator lets foreach iterate the
            // collection even without IEnumerable; elements arrive typed as object.
            return ((IEnumerator)(new FormTemplateLibraryEnumerator(((IFormTemplateLibraries)(this.pInterface)).GetEnumerator())));
		}

	
		[SecuritySafeCritical]
		public void GetItem(Int32 Index,out FormTemplateLibrary FormTemplateLibrary)
		{
			// Index goes straight to the COM indexer, so the valid range and out-of-range
			// behaviour are the engine's.
			FormTemplateLibrary = FormTemplateLibraryMarshaler.InterfaceToClass(((IFormTemplateLibraries)this.pInterface)[Index]);
		}


		public Int32 Count
		{
    	[SecuritySafeCritical]
		
			get
			{
                // Read from the engine on every access; nothing is cached here.
                return ((IFormTemplateLibraries)this.pInterface).Count;
			}
		}



		[SecuritySafeCritical]
		public void GetEngine(out Engine Engine)
		{
			Engine = EngineConverter.InterfaceToClass(((IFormTemplateLibraries)this.pInterface).Engine);
		}



		[SecuritySafeCritical]
		public void Add([In]string Name,out FormTemplateLibrary FormTemplateLibrary)
		{
			// The engine creates the library from Name, and the new COM object is wrapped before
			// it is returned.
			FormTemplateLibrary = FormTemplateLibraryMarshaler.InterfaceToClass(((IFormTemplateLibraries)this.pInterface).Add(Name));
		}

		[SecuritySafeCritical]
		public void Remove([In]object Item)
		{
            ((IFormTemplateLibraries)this.pInterface).Remove(FormTemplateLibraryClassMarshaler.ObjectToObject(Item));
		}

		[SecuritySafeCritical]
		public void RemoveAll()
		{
            ((IFormTemplateLibraries)this.pInterface).RemoveAll();
		}


		[SecuritySafeCritical]
		public void Open([In]string Library,[DefaultParameterValue(null),In,Optional()]Document EmbeddingDocument,[DefaultParameterValue(null),In,Optional()]SettingManager SettingManager,[DefaultParameterValue(false),In,MarshalAs(UnmanagedType.U1),Optional()]bool Editable,out FormTemplateLibrary FormTemplateLibrary)
		{
			// Null EmbeddingDocument and SettingManager are the defaults and pass through their
			// ClassToInterface converters. Editable is marshalled as a one-byte boolean to match
			// the COM signature.
			FormTemplateLibrary = FormTemplateLibraryMarshaler.InterfaceToClass(((IFormTemplateLibraries)this.pInterface).Open(Library,DocumentMarshaler.ClassToInterface(EmbeddingDocument),SettingManagerClassMarshaler.ClassToInterface(SettingManager),Editable));
		}


		[SecuritySafeCritical]
		public void ItemByUniqueID([In]IntPtr ID,out FormTemplateLibrary FormTemplateLibrary)
		{
			// ID is an IntPtr of the same kind as the UniqueID the event handlers receive.
			FormTemplateLibrary = FormTemplateLibraryMarshaler.InterfaceToClass(((IFormTemplateLibraries)this.pInterface).ItemByUniqueID(ID));
		}


		public event LibraryAddedHandler OnLibraryAdded
		{
			[SecuritySafeCritical]
			add
			{
				// The handler is combined before Advise runs. Every add calls Advise, so the
				// shared count rises once per subscription, whichever event it is on.
				this.pLibraryAddedHandler = ((LibraryAddedHandler)(System.Delegate.Combine(this.pLibraryAddedHandler, value)));
				Advise(typeof(IFormTemplateLibrariesEvents),ref this.iCookieIFormTemplateLibrariesEvents,ref this.iCookieIFormTemplateLibrariesEventsRefCount,this.pIFormTemplateLibrariesEventsClass);
			}
			[SecuritySafeCritical]
			remove
			{
				// Only a remove that takes value out of the list calls Unadvise, so a handler that
				// was never subscribed leaves the count as it is.
				if (this.pLibraryAddedHandler != (this.pLibraryAddedHandler = ((LibraryAddedHandler)(System.Delegate.Remove(this.pLibraryAddedHandler, value)))))
					Unadvise(typeof(IFormTemplateLibrariesEvents),ref this.iCookieIFormTemplateLibrariesEvents,ref this.iCookieIFormTemplateLibrariesEventsRefCount);
			}
		}

		public event LibraryRemovedHandler OnLibraryRemoved
		{
			[SecuritySafeCritical]
			add
			{
				this.pLibraryRemovedHandler = ((LibraryRemovedHandler)(System.Delegate.Combine(this.pLibraryRemovedHandler, value)));
				Advise(typeof(IFormTemplateLibrariesEvents),ref this.iCookieIFormTemplateLibrariesEvents,ref this.iCookieIFormTemplateLibrariesEventsRefCount,this.pIFormTemplateLibrariesEventsClass);
			}
			[SecuritySafeCritical]
			remove
			{
				if (this.pLibraryRemovedHandler != (this.pLibraryRemovedHandler = ((LibraryRemovedHandler)(System.Delegate.Remove(this.pLibraryRemovedHandler, value)))))
					Unadvise(typeof(IFormTemplateLibrariesEvents),ref this.iCookieIFormTemplateLibrariesEvents,ref this.iCookieIFormTemplateLibrariesEventsRefCount);
			}
		}

		public event LibraryNameChangedHandler OnLibraryNameChanged
		{
			[SecuritySafeCritical]
			add
			{
				this.pLibraryNameChangedHandler = ((LibraryNameChangedHandler)(System.Delegate.Combine(this.pLibraryNameChangedHandler, value)));
				Advise(typeof(IFormTemplateLibrariesEvents),ref this.iCookieIFormTemplateLibrariesEvents,ref this.iCookieIFormTemplateLibrariesEventsRefCount,this.pIFormTemplateLibrariesEventsClass);
			}
			[SecuritySafeCritical]
			remove
			{
				if (this.pLibraryNameChangedHandler != (this.pLibraryNameChangedHandler = ((LibraryNameChangedHandler)(System.Delegate.Remove(this.pLibraryNameChangedHandler, value)))))
					Unadvise(typeof(IFormTemplateLibrariesEvents),ref this.iCookieIFormTemplateLibrariesEvents,ref this.iCookieIFormTemplateLibrariesEventsRefCount);
			}
		}


        [EditorBrowsable(EditorBrowsableState.Never)]
        [SecuritySafeCritical]
        internal void Advise(Type type,ref Int32 iCookie,ref Int32 iRefCount,object pEvents)
        {
            // Locking on this makes the read and update of cookie and count atomic against
            // concurrent adds and removes on any of the three events.
            Monitor.Enter(this);
            try
            {
                if (iCookie == 0)
                {
                    IConnectionPoint connPoint = null;
                    // The cast queries the COM object for IConnectionPointContainer, and the
                    // events interface's GUID selects its outgoing connection point.
                    IConnectionPointContainer cpContainer = (IConnectionPointContainer)this.pInterface;
                    Guid guid = type.GUID;
                    cpContainer.FindConnectionPoint(ref guid, out connPoint);
                    connPoint.Advise(pEvents, out iCookie);
                    // The connection point is released right after Advise; only the cookie is
                    // needed later, and Unadvise looks the point up again.
                    Marshal.ReleaseComObject(connPoint);
                    // A zero cookie leaves the count unchanged, so the next subscriber tries
                    // Advise again.
                    if (iCookie != 0)
                        iRefCount++;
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

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SecuritySafeCritical]
        internal void Unadvise(Type type, ref Int32 iCookie, ref Int32 iRefCount)
        {
            Monitor.Enter(this);
            try
            {
                // Only the last remaining subscription, with the count at exactly one,
                // disconnects. Example: with a count of 2, a remove only decrements it to 1 and
                // events keep arriving.
                if (iCookie != 0 && iRefCount == 1)
                {
                    IConnectionPoint connPoint = null;
                    IConnectionPointContainer cpContainer = (IConnectionPointContainer)this.pInterface;
                    Guid guid = type.GUID;
                    cpContainer.FindConnectionPoint(ref guid, out connPoint);
                    connPoint.Unadvise(iCookie);
                    Marshal.ReleaseComObject(connPoint);
                    // Resetting the cookie to zero makes the next add open a fresh connection.
                    iCookie = 0;
                }
                iRefCount--;
            }
            finally
            {
                Monitor.Exit(this);
            }

        }


        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            // true comes from Dispose(); false takes the finalizer-style path, which also writes
            // any recorded stack.
            if (disposing)
            {
                if (this.iCookieIFormTemplateLibrariesEvents != 0)
                {
                    this.iCookieIFormTemplateLibrariesEventsRefCount = 1;
                    try
                    {
                        this.Unadvise(typeof(IFormTemplateLibrariesEvents), ref this.iCookieIFormTemplateLibrariesEvents, ref this.iCookieIFormTemplateLibrariesEventsRefCount);
                    }
                    catch
                    {
                    }
                }
                ReleaseInterface();
            }
            else
            {
                ReleaseInterfaceOnFinalize();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // The COM reference is already released here, so finalization is suppressed.
            GC.SuppressFinalize(this);
        }





        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class IFormTemplateLibrariesEventsClass : CEventClass , IFormTemplateLibrariesEvents
        {
            /// <summary>
            /// Gives the sink access to the parent's handler fields.
            /// </summary>
            public FormTemplateLibraries pParent;

            [SecuritySafeCritical]
            public IFormTemplateLibrariesEventsClass(FormTemplateLibraries pparent)
            {
                this.pParent = pparent;
            }


            [SecuritySafeCritical]
            public virtual void FireLibraryAdded(IFormTemplateLibrary FormTemplateLibrary,IntPtr UniqueID)
            {
                if ((this.pParent.pLibraryAddedHandler != null))
                {
                    // Each delegate is invoked on its own. The try/catch keeps one handler's
                    // exception from stopping the rest or from reaching the engine that raised the
                    // callback.
                    Delegate[] dellist = this.pParent.pLibraryAddedHandler.GetInvocationList();
                    for (Int32 i = 0; (i < dellist.Length); i++)
                    {
                        Delegate del = dellist[i];
                        if ((del != null))
                        {
                            try
                            {
                                ((LibraryAddedHandler)del)(FormTemplateLibraryMarshaler.InterfaceToClass((CEventClass.AddRef(FormTemplateLibrary) as IFormTemplateLibrary)) , UniqueID);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                // Releases the incoming library reference after dispatch, even when no handler is
                // subscribed; each handler was given its own AddRef'd wrapper.
                CEventClass.Release(FormTemplateLibrary);
            
            }

            [SecuritySafeCritical]
            public virtual void FireLibraryRemoved(IFormTemplateLibrary FormTemplateLibrary,IntPtr UniqueID)
            {
                if ((this.pParent.pLibraryRemovedHandler != null))
                {
                    Delegate[] dellist = this.pParent.pLibraryRemovedHandler.GetInvocationList();
                    for (Int32 i = 0; (i < dellist.Length); i++)
                    {
                        Delegate del = dellist[i];
                        if ((del != null))
                        {
                            try
                            {
                                ((LibraryRemovedHandler)del)(FormTemplateLibraryMarshaler.InterfaceToClass((CEventClass.AddRef(FormTemplateLibrary) as IFormTemplateLibrary)) , UniqueID);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                CEventClass.Release(FormTemplateLibrary);
            
            }

            [SecuritySafeCritical]
            public virtual void FireLibraryNameChanged(IFormTemplateLibrary FormTemplateLibrary,IntPtr UniqueID,string Name)
            {
                if ((this.pParent.pLibraryNameChangedHandler != null))
                {
                    // Name is passed to every handler unchanged, alongside the renamed library and
                    // its UniqueID.
                    Delegate[] dellist = this.pParent.pLibraryNameChangedHandler.GetInvocationList();
                    for (Int32 i = 0; (i < dellist.Length); i++)
                    {
                        Delegate del = dellist[i];
                        if ((del != null))
                        {
                            try
                            {
                                ((LibraryNameChangedHandler)del)(FormTemplateLibraryMarshaler.InterfaceToClass((CEventClass.AddRef(FormTemplateLibrary) as IFormTemplateLibrary)) , UniqueID , Name);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                CEventClass.Release(FormTemplateLibrary);
            
            }
        }


        /// <summary>
        /// UniqueID is an IntPtr matching ItemByUniqueID's parameter, so a handler can look the
        /// library up again.
        /// </summary>
        public delegate void LibraryAddedHandler(FormTemplateLibrary FormTemplateLibrary,IntPtr UniqueID);
        public delegate void LibraryNameChangedHandler(FormTemplateLibrary FormTemplateLibrary,IntPtr UniqueID,string Name);
        public delegate void LibraryRemovedHandler(FormTemplateLibrary FormTemplateLibrary,IntPtr UniqueID);
        
	}
}
