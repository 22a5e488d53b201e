/*
 * Wraps the workflow COM interfaces for objects, steps, processing info and progress in managed
 * classes, and adds converter and enumerator adapters that turn raw interfaces into those classes.
 * Each wrapper casts the object it is built from to one interface and keeps it in pInterface.
 * Every member passes its call straight through to that interface. Dispose releases the interface
 * through Marshal.ReleaseComObject and sets it to null. WFProgress also connects its own sink
 * objects to the COM connection points when the first handler of an event is added, and
 * disconnects them when the last one is removed. The sinks replay each callback to the managed
 * delegate lists.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Collections;
using System.Runtime.InteropServices.ComTypes;
using System;
#pragma warning disable 1591 // Disable warning CS1591 for missing XML comments

namespace Normenex.JalveRix.CSDK.IproPlus
{
    
    /// <summary>Represents a collection of work flow objects.</summary>
    public class WFObjects : IproPlusClass, IDisposable
    {
        /// <summary>
        /// The COM interface that every member of this class calls. It is set by the constructor
        /// and set to null by Dispose, so any member used after Dispose throws
        /// NullReferenceException.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IWFObjects pInterface;

        /// <summary>
        /// Lets code that holds only the IproPlusClass base type reach the wrapped interface as a
        /// plain object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override object IproPlusInterface { get  { return pInterface; } }

        /// <summary>
        /// The cast throws InvalidCastException when p does not implement IWFObjects; a null p
        /// simply gives a null pInterface. strStack starts as null, so the non-disposing cleanup
        /// path writes nothing unless the base class sets it later.
        /// </summary>
        internal WFObjects(object p)
        {
            strStack = null;
            pInterface = (IWFObjects)p;
            CDebugObjects.Debug(this);
        }

        /// <summary>
        /// ReleaseComObject lowers the runtime wrapper's reference count, so other managed
        /// references to the same COM object can stop working once it reaches zero. Any exception
        /// is swallowed so that Dispose never throws. Nulling the field makes a second call skip
        /// the release.
        /// </summary>
        void DisposeClass()
        {
            try
            {
                if (pInterface != null)
                    Marshal.ReleaseComObject(pInterface);
            }
            catch 
            {

            }
            pInterface = null; 
        }

        /// <summary>
        /// Does the same release as DisposeClass, but first writes the saved strStack text to the
        /// debug output when one has been set.
        /// </summary>
        void DisposeAndGenerateStackTrace()
        {
            if (strStack != null)
                Debug.Write(strStack);
            try
            {
                if (pInterface != null)
                    Marshal.ReleaseComObject(pInterface);
            }
            catch 
            {

            }
            pInterface = null; 
        }

        /// <summary>Gets a IEnumerator object for iterating through the collection.</summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            // Because this public GetEnumerator method exists, foreach can walk a WFObjects even
            // though the class does not implement IEnumerable. The engine's enumerator is handed
            // to WFObjectEnumerator.
            return new WFObjectEnumerator(pInterface.GetEnumerator()); 
        }

        /// <summary>Retrieves a work flow object based on its index.</summary>
        public void GetItem(int Index, out WFObject WFObject)
        {
            // Index checking is left to the engine's indexer. Every call that gets a non-null
            // interface builds a new WFObject, so two calls for the same index give two separate
            // wrappers, and each one needs its own Dispose.
            IWFObject pWFObject = pInterface[Index]; 
    
    
            WFObject pWFObjectClass;
            // A null interface comes back as a null out value rather than as a wrapper around
            // null.
            if (pWFObject != null)
                pWFObjectClass = new WFObject(pWFObject);
            else
                pWFObjectClass = null;
                
            WFObject = pWFObjectClass;
        }

    
        /// <summary>Gets the number of work flow objects in the collection.</summary>
        public int Count
        {
            // The count is not cached; each read asks the engine again, so it reflects objects
            // added or removed since the last read.
            get { return pInterface.Count; }
        }
 

        /// <summary>Retrieves a work flow object based on its unique ID.</summary>
        /// <param name="ID">The object's unique ID.</param>
        public void ItemByUniqueID([In]int ID, out WFObject WFObject)
        {
            // Same pattern as GetItem, but the object is looked up by unique ID. A null result
            // from the engine becomes a null out value.
            IWFObject pWFObject = pInterface.ItemByUniqueID(ID); 
    
    
            WFObject pWFObjectClass;
            if (pWFObject != null)
                pWFObjectClass = new WFObject(pWFObject);
            else
                pWFObjectClass = null;
                
            WFObject = pWFObjectClass;
        }


        /// <summary>Releases the resources associated with object.</summary>
        /// <param name="p">Reserved.</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            // Both branches release the interface. Only the false branch writes strStack to the
            // debug output first.
            if (p)
            {
                DisposeClass(); 
            }
            else
            {
                DisposeAndGenerateStackTrace(); 
            }        
        }
        /// <summary>Releases all resources used.</summary>
        public void Dispose()
        {
            // Calls Dispose(true) and then suppresses finalization, so any finalizer in the
            // hierarchy does not run the cleanup a second time.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
      
    
    
    
    /// <summary>Provides processing information about a work flow.</summary>
    public class WFProcInfo : IproPlusClass, IDisposable
    {
        /// <summary>
        /// The processing-info interface; every query below reads live state from it on each call.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IWFProcInfo pInterface;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override object IproPlusInterface { get  { return pInterface; } }

        /// <summary>
        /// Same construction as WFObjects: a failed cast throws, and strStack is cleared.
        /// </summary>
        internal WFProcInfo(object p)
        {
            strStack = null;
            pInterface = (IWFProcInfo)p;
            CDebugObjects.Debug(this);
        }

        /// <summary>
        /// Swallows release failures and nulls the field, so repeated Dispose calls are harmless.
        /// </summary>
        void DisposeClass()
        {
            try
            {
                if (pInterface != null)
                    Marshal.ReleaseComObject(pInterface);
            }
            catch 
            {

            }
            pInterface = null; 
        }

        /// <summary>
        /// Writes strStack, if it is set, before doing the same release as DisposeClass.
        /// </summary>
        void DisposeAndGenerateStackTrace()
        {
            if (strStack != null)
                Debug.Write(strStack);
            try
            {
                if (pInterface != null)
                    Marshal.ReleaseComObject(pInterface);
            }
            catch 
            {

            }
            pInterface = null; 
        }

        /// <summary>Determines if a page is being processed.</summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool PageBusy([In]int PageIndex)
        {
            // Nothing is cached, so two calls can give different answers while the workflow runs.
            return pInterface.PageBusy(PageIndex); 
        }
        
        /// <summary>Determines if a step is busy or not.</summary>
        /// <param name="StepIndex">Step index.</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool WFStepBusy([In]int StepIndex)
        {
            return pInterface.WFStepBusy(StepIndex); 
        }

        /// <summary>Retrieves the causing step of a work flow processing command.</summary>
        /// <param name="PageIndex">Page index.</param>
        /// <param name="StepType">The type of the current processing command in the work flow.</param>
        public int PageProcType([In]int PageIndex, out object StepType)
        {
                // Both the int result and the StepType out value come unchanged from the engine;
                // StepType is an untyped object.
                return pInterface.PageProcType(PageIndex, out StepType); 

        }

        
        /// <summary>Determines if a step is the active UI-based step.</summary>
        /// <param name="StepIndex">Step index.</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ActiveUIStep([In]int StepIndex)
        {
            return pInterface.ActiveUIStep(StepIndex); 
        }

        
        /// <summary>Retrieves a value indicating the current processing state of the work flow.</summary>
        public WFEXEC_STATE WFExecState
        {
            // Read fresh from the engine on every access.
            get { return pInterface.WFExecState; }
        }



        /// <summary>Determines if one or all instances of a step (or subclass) are busy.</summary>
        /// <param name="clsid">The step's class ID.</param>
        /// <param name="IID">The step interface to search for.</param>
        /// <param name="StepType">The step's type in the work flow.</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsWFStepBusyEx([In]string clsid, [In]string IID, [In]WFSTEP_TYPE StepType)
        {
            // The clsid and IID strings go to the engine exactly as given; no parsing or
            // validation is done here.
            return pInterface.IsWFStepBusyEx(clsid, IID, StepType ); 
        }



        /// <summary>Reports whether there are pages to be loaded and returns the index at which the page should be loaded.</summary>
        /// <param name="Position">The proposed position for the page.</param>
        public int QueryNewDocPage([In]int Position)
        {
            // Returns the engine's answer without change; this wrapper gives the returned index no
            // meaning of its own.
            return pInterface.QueryNewDocPage(Position); 
        }

        
        /// <summary>Determines if a page is being processed.</summary>
        /// <param name="UniqueID">The unique ID of the page.</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool PageBusyByID([In]int UniqueID)
        {
            // Same question as PageBusy, but the page is named by its unique ID instead of its
            // index.
            return pInterface.PageBusyByID(UniqueID); 
        }
        
        /// <summary>Retrieves the causing step of a work flow processing command.</summary>
        /// <param name="UniqueID">the unique ID of the page.</param>
        /// <param name="StepType">The type of the current processing command in the work flow.</param>
        public int PageProcTypeByID([In]int UniqueID, out object StepType)
        {
                // Same as PageProcType, but the page is named by its unique ID.
                return pInterface.PageProcTypeByID(UniqueID, out StepType); 

        }

        /// <summary>Releases the resources associated with object.</summary>
        /// <param name="p">Reserved.</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            // True releases quietly; false writes strStack first.
            if (p)
            {
                DisposeClass(); 
            }
            else
            {
                DisposeAndGenerateStackTrace(); 
            }        
        }
        /// <summary>Releases all resources used.</summary>
        public void Dispose()
        {
            // Dispose(true) followed by SuppressFinalize, as in the other wrappers.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }


    /// <summary>Represents a processing progress of a work flow.</summary>
    public class WFProgress : IproPlusClass, IDisposable
    {
        
        /// <summary>Represents the method to be handled.</summary>
        /// <param name="Handler">The work flow.</param>
        /// <param name="Percent">The progress.</param>
        public delegate void ProgressHandler(WFHandler Handler, int Percent);

        /// <summary>Represents the method to be handled.</summary>
        /// <param name="Handler">The work flow.</param>
        /// <param name="StepIndex">Index of the step.</param>
        /// <param name="Percent">The progress.</param>
        public delegate void StepProgressHandler(WFHandler Handler, int StepIndex, int Percent);

        /// <summary>Represents the method to be handled.</summary>
        /// <param name="Handler">The work flow.</param>
        /// <param name="StepIndex">Index of the step.</param>
        /// <param name="State">The step state.</param>
        public delegate void StepStateChangedHandler(WFHandler Handler, int StepIndex, WFEXEC_STATE State);


        /// <summary>
        /// The connection-point cookie for IWFProgressEvents. Zero means the sink is not connected;
        /// any other value is the cookie that Advise returned.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIWFProgressEvents;
    
        /// <summary>
        /// How many handler additions currently share the IWFProgressEvents connection. Unadvise
        /// disconnects only when this falls from 1.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIWFProgressEventsRefCount;
        
        /// <summary>
        /// The sink passed to the connection point. It is created once in the constructor and
        /// reused for every reconnection.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IWFProgressEventsClass pIWFProgressEventsClass = null;
        
        /// <summary>
        /// The cookie for IWFStepProgressEvents. It is shared by OnStepProgress and
        /// OnStepStateChanged, so one connection serves both events.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIWFStepProgressEvents;
    
        /// <summary>
        /// Counts additions to both step events together, not to each event separately.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIWFStepProgressEventsRefCount;
        
        /// <summary>
        /// The single sink that carries both step callbacks; it reads the parent's two step
        /// delegate lists.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IWFStepProgressEventsClass pIWFStepProgressEventsClass = null;
        

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IWFProgress pInterface;

        /// <summary>
        /// The multicast list that FireProgress takes its snapshot from. Changing it does not by
        /// itself change the connection.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ProgressHandler pProgressHandler;

        /// <summary>
        /// Read by FireStepProgress when the engine reports progress for a step.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal StepProgressHandler pStepProgressHandler;

        /// <summary>
        /// Read by FireStepStateChanged when a step's execution state changes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal StepStateChangedHandler pStepStateChangedHandler;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override object IproPlusInterface { get  { return pInterface; } }



        /// <summary>
        /// Cookies and counts start at zero, so the first handler added connects the sink. Both
        /// sinks are built here but stay disconnected until an event accessor calls Advise.
        /// </summary>
        internal WFProgress(object p)
        {
            strStack = null;
            pInterface = (IWFProgress)p;
            CDebugObjects.Debug(this);

            iCookieIWFProgressEvents = 0;
            iCookieIWFProgressEventsRefCount = 0;
            pProgressHandler = null;
            pIWFProgressEventsClass = new IWFProgressEventsClass(this);

            iCookieIWFStepProgressEvents = 0;
            iCookieIWFStepProgressEventsRefCount = 0;
            pStepProgressHandler = null;
            pStepStateChangedHandler = null;
            pIWFStepProgressEventsClass = new IWFStepProgressEventsClass(this);
        }

        /// <summary>
        /// Releases only pInterface. The cookies, counts and sinks are left as they are.
        /// </summary>
        void DisposeClass()
        {
            try
            {
                if (pInterface != null)
                    Marshal.ReleaseComObject(pInterface);
            }
            catch 
            {

            }
            pInterface = null; 
        }

        /// <summary>
        /// Writes strStack, if set, and then releases pInterface.
        /// </summary>
        void DisposeAndGenerateStackTrace()
        {
            if (strStack != null)
                Debug.Write(strStack);
            try
            {
                if (pInterface != null)
                    Marshal.ReleaseComObject(pInterface);
            }
            catch 
            {

            }
            pInterface = null; 
        }

        /// <summary>This method fires when the Work Flow processing events such as when a Sectioning command is issued to advance the Work Flow to the next page.</summary>
        public event ProgressHandler OnProgress
        {
            // The handler is added before Advise runs. If Advise throws, the delegate stays in the
            // list but the count is not raised. Each add raises the count, even for a null or
            // duplicate value.
            add
            {
                pProgressHandler += value; 
                Advise(typeof(IWFProgressEvents), ref iCookieIWFProgressEvents, ref iCookieIWFProgressEventsRefCount, pIWFProgressEventsClass); 
            }
            
            remove
            {
                // Unadvise runs only when value was taken out of the list, so removing a handler
                // that was never added leaves the count as it is.
                if (pProgressHandler != (pProgressHandler -= value))
                    Unadvise(typeof(IWFProgressEvents), ref iCookieIWFProgressEvents, ref iCookieIWFProgressEventsRefCount); 
            }

        }

        /// <summary>This method fires when the Work Flow processing events such as when a Sectioning command is issued to advance the Work Flow to the next page.</summary>
        public event StepProgressHandler OnStepProgress
        {
            // Shares the step cookie with OnStepStateChanged. Example: add OnStepProgress (count
            // 1, connects), add OnStepStateChanged (count 2), remove OnStepProgress (count 1,
            // still connected), remove OnStepStateChanged (disconnects, count 0).
            add
            {
                pStepProgressHandler += value; 
                Advise(typeof(IWFStepProgressEvents), ref iCookieIWFStepProgressEvents, ref iCookieIWFStepProgressEventsRefCount, pIWFStepProgressEventsClass); 
            }
            
            remove
            {
                // Taking this handler out does not disconnect while an OnStepStateChanged handler
                // still holds a count.
                if (pStepProgressHandler != (pStepProgressHandler -= value))
                    Unadvise(typeof(IWFStepProgressEvents), ref iCookieIWFStepProgressEvents, ref iCookieIWFStepProgressEventsRefCount); 
            }

        }

        /// <summary>This method fires when the Work Flow processing events such as when a Sectioning command is issued to advance the Work Flow to the next page.</summary>
        public event StepStateChangedHandler OnStepStateChanged
        {
            // Adds to the same counter as OnStepProgress; only the delegate list it changes is
            // different.
            add
            {
                pStepStateChangedHandler += value; 
                Advise(typeof(IWFStepProgressEvents), ref iCookieIWFStepProgressEvents, ref iCookieIWFStepProgressEventsRefCount, pIWFStepProgressEventsClass); 
            }
            
            remove
            {
                // Decrements the shared step counter; the disconnect happens only when this
                // removal is the last one left.
                if (pStepStateChangedHandler != (pStepStateChangedHandler -= value))
                    Unadvise(typeof(IWFStepProgressEvents), ref iCookieIWFStepProgressEvents, ref iCookieIWFStepProgressEventsRefCount); 
            }

        }

        /// <summary>
        /// Connects the sink on the first call only, and later calls just raise the count. A cookie
        /// is an int field passed by ref, so the caller's own field is updated.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Advise(Type type, ref int iCookie, ref int iRefCount, object pEvents)
        {
            // Locking on this serializes every Advise and Unadvise on this wrapper, for both event
            // interfaces, so two threads cannot both connect while the cookie is still zero.
            Monitor.Enter(this);
            try
            {
                if (iCookie == 0)
                {
                    // The cast is a COM QueryInterface, and it throws InvalidCastException if the
                    // engine object is not a connection-point container.
                    System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pIConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pInterface;
                    System.Runtime.InteropServices.ComTypes.IConnectionPoint pIConnectionPoint;
                    // type.GUID comes from the event interface's GuidAttribute, and it picks which
                    // connection point FindConnectionPoint returns.
                    System.Guid type_GUID  = type.GUID;
                    pIConnectionPointContainer.FindConnectionPoint(ref type_GUID, out pIConnectionPoint);
                    pIConnectionPoint.Advise(pEvents, out iCookie);
                    // The connection-point wrapper is released right away; afterwards the
                    // connection is identified only by the stored cookie.
                    Marshal.ReleaseComObject(pIConnectionPoint);
                    // The count is raised only when a non-zero cookie came back, so a connection
                    // that failed does not count as a subscriber.
                    if (iCookie != 0)
                        iRefCount++;
                }
                else
                    iRefCount++;
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Disconnects only when a connection exists and exactly one subscription is left. The
        /// count is decremented on every call.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Unadvise(Type type, ref int iCookie, ref int iRefCount)
        {
            Monitor.Enter(this);
            try
            {
                // Example: with the count at 2, a removal skips this block and leaves the count at
                // 1; the next removal disconnects and leaves it at 0.
                if ((iCookie != 0) && (iRefCount == 1))
                {
                    System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pIConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pInterface;
                    System.Runtime.InteropServices.ComTypes.IConnectionPoint pIConnectionPoint;
                    System.Guid type_GUID  = type.GUID;
                    pIConnectionPointContainer.FindConnectionPoint(ref type_GUID, out pIConnectionPoint);
                    // The cookie that Advise stored is what names the connection to drop.
                    pIConnectionPoint.Unadvise(iCookie);
                    Marshal.ReleaseComObject(pIConnectionPoint);
                    // Setting the cookie back to zero makes the next Advise connect again instead
                    // of only raising the count.
                    iCookie = 0;
                }
                iRefCount--;
            }
            finally
            {
                Monitor.Exit(this);
            }
        }


        
        
        
        /// <summary>
        /// The sink that COM calls for IWFProgressEvents. It keeps the parent so that each callback
        /// reads the delegate list as it is at that moment.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]  
        internal class IWFProgressEventsClass : CEventClass, IWFProgressEvents
        {
            public WFProgress pParent;
            
            public IWFProgressEventsClass( WFProgress pparent)
            {
                pParent = pparent;
            }


            
            
            /// <summary>
            /// Each handler gets its own new wrapper around Handler, built after AddRef(Handler). A
            /// handler that throws is skipped silently so the others still run. Release(Handler)
            /// runs once after the loop, even when there are no handlers.
            /// </summary>
            public virtual void FireProgress(IWFHandler Handler, int Percent)
            {
                if (pParent.pProgressHandler != null)
                {
                    // GetInvocationList returns an array copy, so handlers added or removed during
                    // this dispatch do not change this loop.
                    Delegate[] pEvents = pParent.pProgressHandler.GetInvocationList();
                
                    for (int i=0; i<pEvents.Length; i++)
                    {
                        Delegate d = pEvents[i];
                        if (d != null)
                        {
                            // Catching around each call keeps an exception in one handler from
                            // stopping the rest or reaching the COM caller.
                            try
                            { 
                            ((ProgressHandler)d).Invoke( WFHandlerMarshaler.InterfaceToClass ( AddRef(Handler) as IWFHandler ), (int)Percent); 
                        }
                            catch
                            {}
                        }
                    }
                }
                 // Runs whether or not any handler was called, so the call count stays the same
                 // for every callback.
                 Release(Handler); // Addref from C++
                 
            }
            
        }

        
        
        
        /// <summary>
        /// The sink for IWFStepProgressEvents; COM calls it for both step progress and step state
        /// changes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]  
        internal class IWFStepProgressEventsClass : CEventClass, IWFStepProgressEvents
        {
            public WFProgress pParent;
            
            public IWFStepProgressEventsClass( WFProgress pparent)
            {
                pParent = pparent;
            }


            
            
            /// <summary>
            /// Works like FireProgress: snapshot the list, wrap Handler again for each handler,
            /// swallow handler exceptions, then call Release(Handler) once.
            /// </summary>
            public virtual void FireStepProgress(IWFHandler Handler, int StepIndex, int Percent)
            {
                if (pParent.pStepProgressHandler != null)
                {
                    Delegate[] pEvents = pParent.pStepProgressHandler.GetInvocationList();
                
                    for (int i=0; i<pEvents.Length; i++)
                    {
                        Delegate d = pEvents[i];
                        if (d != null)
                        {
                            // StepIndex and Percent go to the handler unchanged.
                            try
                            { 
                            ((StepProgressHandler)d).Invoke( WFHandlerMarshaler.InterfaceToClass ( AddRef(Handler) as IWFHandler ), (int)StepIndex, (int)Percent); 
                        }
                            catch
                            {}
                        }
                    }
                }
                 Release(Handler); // Addref from C++
                 
            }
              
            
            /// <summary>
            /// Same dispatch pattern, driven by the separate state-change delegate list.
            /// </summary>
            public virtual void FireStepStateChanged(IWFHandler Handler, int StepIndex, WFEXEC_STATE State)
            {
                if (pParent.pStepStateChangedHandler != null)
                {
                    Delegate[] pEvents = pParent.pStepStateChangedHandler.GetInvocationList();
                
                    for (int i=0; i<pEvents.Length; i++)
                    {
                        Delegate d = pEvents[i];
                        if (d != null)
                        {
                            try
                            { 
                            ((StepStateChangedHandler)d).Invoke( WFHandlerMarshaler.InterfaceToClass ( AddRef(Handler) as IWFHandler ), (int)StepIndex, (WFEXEC_STATE)State); 
                        }
                            catch
                            {}
                        }
                    }
                }
                 // Runs even when no state-change handler is subscribed.
                 Release(Handler); // Addref from C++
                 
            }
            
        }

        /// <summary>Releases the resources associated with object.</summary>
        /// <param name="p">Reserved.</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            // As in the other wrappers, after the event connections are dropped.
            UnadviseAll();
            if (p)
            {
                DisposeClass(); 
            }
            else
            {
                DisposeAndGenerateStackTrace(); 
            }        
        }
        private void UnadviseAll()
        {
            try
            {
                if (iCookieIWFProgressEvents != 0)
                {
                    iCookieIWFProgressEventsRefCount = 1;
                    Unadvise(typeof(IWFProgressEvents), ref iCookieIWFProgressEvents, ref iCookieIWFProgressEventsRefCount);
                }
                if (iCookieIWFStepProgressEvents != 0)
                {
                    iCookieIWFStepProgressEventsRefCount = 1;
                    Unadvise(typeof(IWFStepProgressEvents), ref iCookieIWFStepProgressEvents, ref iCookieIWFStepProgressEventsRefCount);
                }
            }
            catch
            {
            }
            iCookieIWFProgressEvents = 0;
            iCookieIWFProgressEventsRefCount = 0;
            iCookieIWFStepProgressEvents = 0;
            iCookieIWFStepProgressEventsRefCount = 0;
            pProgressHandler = null;
            pStepProgressHandler = null;
            pStepStateChangedHandler = null;
        }

        /// <summary>Releases all resources used.</summary>
        public void Dispose()
        {
            // Dispose(true) followed by SuppressFinalize.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }




    /// <summary>Represents a step of a work flow.</summary>
    public class WFStep : IproPlusClass, IDisposable
    {
        /// <summary>
        /// The step interface; Equals and GetHashCode both read its unique ID through this field.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IWFStep pInterface;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override object IproPlusInterface { get  { return pInterface; } }

        /// <summary>
        /// A failed cast throws; a null p gives a null interface.
        /// </summary>
        internal WFStep(object p)
        {
            strStack = null;
            pInterface = (IWFStep)p;
            CDebugObjects.Debug(this);
        }

        /// <summary>
        /// Swallows release errors and nulls the field.
        /// </summary>
        void DisposeClass()
        {
            try
            {
                if (pInterface != null)
                    Marshal.ReleaseComObject(pInterface);
            }
            catch 
            {

            }
            pInterface = null; 
        }

        /// <summary>
        /// Writes strStack, if set, and then releases.
        /// </summary>
        void DisposeAndGenerateStackTrace()
        {
            if (strStack != null)
                Debug.Write(strStack);
            try
            {
                if (pInterface != null)
                    Marshal.ReleaseComObject(pInterface);
            }
            catch 
            {

            }
            pInterface = null; 
        }

        /// <summary>Retrieves the step's name.</summary>
        public string Name
        {
            // Read through COM on every access.
            get { return pInterface.Name; }
        }



        /// <summary>Retrieves a unique ID for a given work flow step.</summary>
        public int UniqueID
        {
            // The value that Equals and GetHashCode depend on; it is read live on each call.
            get { return pInterface.UniqueID; }
        }



        /// <summary>Compares two WFStep objects and determines if they have the same unique ID.</summary>
        /// <param name="obj">The object to compare.</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj) 
        {
            // Anything that is not a WFStep, including null, is never equal. Two separate
            // wrappers, even around different interface objects, are equal when their unique IDs
            // match.
            WFStep pLHS = obj as WFStep;
            if (pLHS == null)
                return false;
            // Both sides are read through COM, so comparing a disposed WFStep throws.
            return (pLHS.UniqueID != UniqueID) ? false : true;
        }



        /// <summary>Computes the hash code based on the unique ID of the work flow step.</summary>
        public override int GetHashCode()
        {
            // Uses the same unique ID as Equals, so equal steps hash the same. Hashing a disposed
            // step throws.
            return (int)UniqueID;
        }



        /// <summary>Retrieves the image associated with the step.</summary>
        public System.Runtime.InteropServices.ComTypes.IStream Image
        {
            // The stream is returned as the engine gives it, with no wrapper around it.
            get { return pInterface.Image; }
        }



        /// <summary>Retrieves a value indicating the step execution state.</summary>
        public WFEXEC_STATE State
        {
            get { return pInterface.State; }
        }
        /// <summary>Retrieves the step's shared parameters.</summary>
        public WFPARAMETER[] Parameters
        {
            // Whatever array the engine returns is handed back unchanged.
            get { return pInterface.Parameters; }
        }
        /// <summary>Retrieves or stores the value for the specified step's parameter.</summary>
        /// <param name="Name">The name of the parameter.</param>
        public object this[ string Name]
        {
            // Value-type arguments are boxed to object before the interface call; parameter names
            // are not checked here.
            get { return pInterface[ Name]; }
            set { pInterface[ Name] = (object )value; }
        }

        /// <summary>Retrieves the class ID for a given work flow step.</summary>
        public string ClassID
        {
            // A string read from the engine on each access.
            get { return pInterface.ClassID; }
        }

        /// <summary>Releases the resources associated with object.</summary>
        /// <param name="p">Reserved.</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            // True releases quietly; false writes strStack first.
            if (p)
            {
                DisposeClass(); 
            }
            else
            {
                DisposeAndGenerateStackTrace(); 
            }        
        }
        /// <summary>Releases all resources used.</summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
      
    
    
    
    /// <summary>Represents a collection of work flow steps in a work flow.</summary>
    public class WFSteps : IproPlusClass, IDisposable
    {
        /// <summary>
        /// The steps-collection interface; the enumerator and indexer both go through it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IWFSteps pInterface;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override object IproPlusInterface { get  { return pInterface; } }

        /// <summary>
        /// Same construction pattern as the other wrappers.
        /// </summary>
        internal WFSteps(object p)
        {
            strStack = null;
            pInterface = (IWFSteps)p;
            CDebugObjects.Debug(this);
        }

        /// <summary>
        /// Swallows release errors and nulls the field.
        /// </summary>
        void DisposeClass()
        {
            try
            {
                if (pInterface != null)
                    Marshal.ReleaseComObject(pInterface);
            }
            catch 
            {

            }
            pInterface = null; 
        }

        /// <summary>
        /// Writes strStack, if set, and then releases.
        /// </summary>
        void DisposeAndGenerateStackTrace()
        {
            if (strStack != null)
                Debug.Write(strStack);
            try
            {
                if (pInterface != null)
                    Marshal.ReleaseComObject(pInterface);
            }
            catch 
            {

            }
            pInterface = null; 
        }

        /// <summary>Gets a IEnumerator object for iterating through the collection.</summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            // The public GetEnumerator makes foreach work; items come through WFStepEnumerator.
            return new WFStepEnumerator(pInterface.GetEnumerator()); 
        }

        /// <summary>Retrieves a work flow step by an index key.</summary>
        public void GetItem(int Index, out WFStep WFStep)
        {
            // Every call builds a new WFStep, so WFStep.Equals (by unique ID) is the way to tell
            // whether two results are the same step.
            IWFStep pWFStep = pInterface[Index]; 
    
    
            WFStep pWFStepClass;
            // A null interface becomes a null out value.
            if (pWFStep != null)
                pWFStepClass = new WFStep(pWFStep);
            else
                pWFStepClass = null;
                
            WFStep = pWFStepClass;
        }

    
        /// <summary>Gets the number of work flow steps in the collection.</summary>
        public int Count
        {
            // Read from the engine on each access.
            get { return pInterface.Count; }
        }
 

        /// <summary>Releases the resources associated with object.</summary>
        /// <param name="p">Reserved.</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            // True releases quietly; false writes strStack first.
            if (p)
            {
                DisposeClass(); 
            }
            else
            {
                DisposeAndGenerateStackTrace(); 
            }        
        }
        /// <summary>Releases all resources used.</summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }





    /// <summary>Represents an activation context. This is the main entry point to the Object Model from the calling stand alone application.</summary>
    public class IproPlusContext : IDisposable
    {
        /// <summary>
        /// Created by the constructor and kept until Dispose. The field is never set to null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal CActivationContext pContext;

        /// <summary>Initializes a new instance of the IproPlusContext class.</summary>
        public IproPlusContext()
        {
            // The CActivationContext is created in the constructor, so it is live for the whole
            // lifetime of this object.
            pContext = new CActivationContext();
        }
        
        /// <summary>Releases the resources associated with object.</summary>
        /// <param name="p">Reserved.</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool p)
        {
            // Only the disposing path does anything; Dispose(false) leaves the context alone. The
            // field is copied to a local before the null test. Because it is never cleared, a
            // second Dispose disposes the context again.
            if (p)
            {
                CActivationContext pContext1 = pContext;
                if (pContext1 != null)
                    ((IDisposable)pContext1).Dispose(); 
            }
        }

        /// <summary>Releases all resources used.</summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// Holds one path for the whole process behind a static property. It is null until something
    /// sets it.
    /// </summary>
    public class AssemblyDirectory
    {
        /// <summary>
        /// A single static field shared by all threads, read and written without a lock.
        /// </summary>
        static string strPath;
        public static string Path
        {
            get {return AssemblyDirectory.strPath;}
            set {AssemblyDirectory.strPath = value;}
        }
    }
 
}

/// /////////////////////////////////////////
// ADAPTERS BEGIN
// /////////////////////////////////////////

// class IEngine
class EngineConverter  
{
    /// <summary>
    /// Null in gives null out; otherwise every call makes a new Engine wrapper.
    /// </summary>
    public static Normenex.JalveRix.CSDK.IproPlus.Engine InterfaceToClass(Normenex.JalveRix.CSDK.IproPlus.IEngine pInterface)
    {
        return (pInterface == null) ? null
                                    : new Normenex.JalveRix.CSDK.IproPlus.Engine(pInterface);
    }    
};

// interface IDocument
class DocumentConverter
{
    /// <summary>
    /// Returns any object that is not an IDocument, including null, unchanged. The as test on a COM
    /// object performs a QueryInterface.
    /// </summary>
    public static object ObjectToObject(object obj)
    {
        Normenex.JalveRix.CSDK.IproPlus.IDocument p = obj as Normenex.JalveRix.CSDK.IproPlus.IDocument;
        if (p == null)
            return obj;
        else
            return new Normenex.JalveRix.CSDK.IproPlus.Document(p);
    }
    
    /// <summary>
    /// Null gives null; anything else gets a new Document wrapper.
    /// </summary>
    public static Normenex.JalveRix.CSDK.IproPlus.Document InterfaceToClass(Normenex.JalveRix.CSDK.IproPlus.IDocument pInterface)
    {
        return (pInterface == null) ? null
                                    : new Normenex.JalveRix.CSDK.IproPlus.Document(pInterface);
    }    
};

// interface IBackgroundZone
class BackgroundZoneEnumerator : IEnumerator, IDisposable
{
    /// <summary>
    /// The enumerator being adapted; every call is passed on to it.
    /// </summary>
    private IEnumerator pEnum;

    public BackgroundZoneEnumerator(IEnumerator pEnumerator)
    {
        pEnum = pEnumerator;
    }

    /// <summary>
    /// Builds a new wrapper on every read, so reading Current twice gives two different
    /// BackgroundZone objects. Elements that are not IBackgroundZone are passed through as they
    /// are.
    /// </summary>
    public virtual object Current
    {
        get
        { 
            object pobj = pEnum.Current;
            Normenex.JalveRix.CSDK.IproPlus.IBackgroundZone p = pobj as Normenex.JalveRix.CSDK.IproPlus.IBackgroundZone;
            return (p == null) ? pobj : new Normenex.JalveRix.CSDK.IproPlus.BackgroundZone(p);
        }
    }
    
    /// <summary>
    /// Passed directly to the enumerator it adapts.
    /// </summary>
    public virtual void Reset()
    {
        pEnum.Reset();
    }
    
    /// <summary>
    /// Calls MoveNext on the enumerator it adapts; moving does not create a wrapper.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool MoveNext()
    {
        return pEnum.MoveNext();
    } 

    /// <summary>
    /// Only a custom-marshaler adapter has its underlying COM enumerator released; any other
    /// enumerator is left as it is. Dispose(false) does nothing.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool p)
    {
        if (p)
        {
            if (pEnum is System.Runtime.InteropServices.ICustomAdapter)
                Marshal.ReleaseComObject(((System.Runtime.InteropServices.ICustomAdapter)pEnum).GetUnderlyingObject());
        }
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }


}
/// <summary>
/// Same converter pattern as DocumentConverter, for IBackgroundZone.
/// </summary>
class BackgroundZoneConverter
{
    /// <summary>
    /// Non-matching objects and null come back unchanged.
    /// </summary>
    public static object ObjectToObject(object obj)
    {
        Normenex.JalveRix.CSDK.IproPlus.IBackgroundZone p = obj as Normenex.JalveRix.CSDK.IproPlus.IBackgroundZone;
        if (p == null)
            return obj;
        else
            return new Normenex.JalveRix.CSDK.IproPlus.BackgroundZone(p);
    }
    
    public static Normenex.JalveRix.CSDK.IproPlus.BackgroundZone InterfaceToClass(Normenex.JalveRix.CSDK.IproPlus.IBackgroundZone pInterface)
    {
        return (pInterface == null) ? null
                                    : new Normenex.JalveRix.CSDK.IproPlus.BackgroundZone(pInterface);
    }    
};

// interface IBarcodeType
class BarcodeTypeEnumerator : IEnumerator, IDisposable
{
    /// <summary>
    /// The enumerator being adapted for barcode types.
    /// </summary>
    private IEnumerator pEnum;

    public BarcodeTypeEnumerator(IEnumerator pEnumerator)
    {
        pEnum = pEnumerator;
    }

    /// <summary>
    /// A new BarcodeType wrapper is built on each read; other elements pass through unchanged.
    /// </summary>
    public virtual object Current
    {
        get
        { 
            object pobj = pEnum.Current;
            Normenex.JalveRix.CSDK.IproPlus.IBarcodeType p = pobj as Normenex.JalveRix.CSDK.IproPlus.IBarcodeType;
            return (p == null) ? pobj : new Normenex.JalveRix.CSDK.IproPlus.BarcodeType(p);
        }
    }
    
    public virtual void Reset()
    {
        pEnum.Reset();
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool MoveNext()
    {
        return pEnum.MoveNext();
    } 

    /// <summary>
    /// Releases the COM object underneath only when pEnum is an ICustomAdapter.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool p)
    {
        if (p)
        {
            if (pEnum is System.Runtime.InteropServices.ICustomAdapter)
                Marshal.ReleaseComObject(((System.Runtime.InteropServices.ICustomAdapter)pEnum).GetUnderlyingObject());
        }
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }


}
/// <summary>
/// Converter pairing an object pass-through with a null-aware wrap for IBarcodeType.
/// </summary>
class BarcodeTypeConverter
{
    public static object ObjectToObject(object obj)
    {
        Normenex.JalveRix.CSDK.IproPlus.IBarcodeType p = obj as Normenex.JalveRix.CSDK.IproPlus.IBarcodeType;
        if (p == null)
            return obj;
        else
            return new Normenex.JalveRix.CSDK.IproPlus.BarcodeType(p);
    }
    
    /// <summary>
    /// Null gives null; anything else gets a new BarcodeType.
    /// </summary>
    public static Normenex.JalveRix.CSDK.IproPlus.BarcodeType InterfaceToClass(Normenex.JalveRix.CSDK.IproPlus.IBarcodeType pInterface)
    {
        return (pInterface == null) ? null
                                    : new Normenex.JalveRix.CSDK.IproPlus.BarcodeType(pInterface);
    }    
};

// interface ICharacter
class CharacterEnumerator : IEnumerator, IDisposable
{
    /// <summary>
    /// The enumerator being adapted for characters.
    /// </summary>
    private IEnumerator pEnum;

    public CharacterEnumerator(IEnumerator pEnumerator)
    {
        pEnum = pEnumerator;
    }

    /// <summary>
    /// A new Character wrapper is built on each read; elements that are not ICharacter pass
    /// through.
    /// </summary>
    public virtual object Current
    {
        get
        { 
            object pobj = pEnum.Current;
            Normenex.JalveRix.CSDK.IproPlus.ICharacter p = pobj as Normenex.JalveRix.CSDK.IproPlus.ICharacter;
            return (p == null) ? pobj : new Normenex.JalveRix.CSDK.IproPlus.Character(p);
        }
    }
    
    public virtual void Reset()
    {
        pEnum.Reset();
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool MoveNext()
    {
        return pEnum.MoveNext();
    } 

    /// <summary>
    /// Same conditional release as the other enumerator adapters.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool p)
    {
        if (p)
        {
            if (pEnum is System.Runtime.InteropServices.ICustomAdapter)
                Marshal.ReleaseComObject(((System.Runtime.InteropServices.ICustomAdapter)pEnum).GetUnderlyingObject());
        }
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }


}
/// <summary>
/// Converter for ICharacter, following the same pattern as the others.
/// </summary>
class CharacterConverter
{
    /// <summary>
    /// Non-matching objects, including null, are returned unchanged.
    /// </summary>
    public static object ObjectToObject(object obj)
    {
        Normenex.JalveRix.CSDK.IproPlus.ICharacter p = obj as Normenex.JalveRix.CSDK.IproPlus.ICharacter;
        if (p == null)
            return obj;
        else
            return new Normenex.JalveRix.CSDK.IproPlus.Character(p);
    }
    
    /// <summary>
    /// Null gives null; anything else gets a new Character wrapper on each call.
    /// </summary>
    public static Normenex.JalveRix.CSDK.IproPlus.Character InterfaceToClass(Normenex.JalveRix.CSDK.IproPlus.ICharacter pInterface)
    {
        return (pInterface == null) ? null
                                    : new Normenex.JalveRix.CSDK.IproPlus.Character(pInterface);
    }    
};

/// /////////////////////////////////////////
// ADAPTERS END
// /////////////////////////////////////////
