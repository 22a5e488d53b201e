/*
 * Wraps the engine's workflow-handler COM interface as a .NET class. Most members forward straight
 * to pInterface. Members that get descriptor, processing-info or progress interfaces return new
 * managed wrappers through out parameters, or null when the interface returns none. All seven
 * public events share one connection-point subscription: each add or remove updates its delegate
 * field, then Advise or Unadvise keep a single cookie and a count under a lock. The nested sink
 * receives the callbacks and calls each subscriber. Dispose releases and nulls the interface,
 * after which forwarding members would dereference null.
 */
namespace Normenex.JalveRix.CSDK.IproPlus { 
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// The wrapped interface lives in pInterface. The per-event delegate fields are read directly
    /// by the nested sink class whenever a callback arrives.
    /// </summary>
    public class WFHandler : IproPlusClass, IDisposable
    {
        /// <summary>
        /// An object that does not implement IWFHandler fails here with InvalidCastException, while
        /// null is stored as is. The cookie and count start at zero, and the one sink instance made
        /// here is reused by every later Advise call.
        /// </summary>
        internal WFHandler(object p)
        {
            this.strStack = null;
            this.pInterface = (IWFHandler)p;
            CDebugObjects.Debug(this);
            this.iCookieIWFHandlerEvents = 0;
            this.iCookieIWFHandlerEventsRefCount = 0;
            this.pWorkflowBeginHandler = null;
            this.pWorkflowEndHandler = null;
            this.pWorkflowInfoHandler = null;
            this.pEnterInteractiveModeHandler = null;
            this.pLeaveInteractiveModeHandler = null;
            this.pNewWorkflowObjectHandler = null;
            this.pWorkflowStateChangedHandler = null;
            this.pIWFHandlerEventsClass = new IWFHandlerEventsClass(this);
        }

        /// <summary>
        /// Overrides the base member to expose the wrapped interface as a plain object; after
        /// Dispose this is null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            get
            {
                return pInterface;
            }
        }

        /// <summary>
        /// Read from the interface on every access, so nothing is cached on the managed side; the
        /// U1 attribute marshals the bool as a single byte for interop callers.
        /// </summary>
        public bool Running
        {
            [return : MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.Running;
            }
        }

        /// <summary>
        /// Each call reads the property afresh and wraps a non-null result in a new WFDescInfo. A
        /// null result gives a null out value instead of an exception, so callers must check for
        /// null.
        /// </summary>
        public void GetWFDescInfo(out WFDescInfo WFDescInfo)
        {
            IWFDescInfo _WFDescInfo;
            WFDescInfo = null;
            {
                IWFDescInfo r = this.pInterface.WFDescInfo;
                _WFDescInfo = r;
            }
            if ((_WFDescInfo != null))
            {
                WFDescInfo = new WFDescInfo(_WFDescInfo);
            }
            else
            {
                WFDescInfo = null;
            }
        }

        /// <summary>
        /// Same pattern as GetWFDescInfo for the processing-info interface: a new wrapper per call,
        /// null when the interface returns none.
        /// </summary>
        public void GetWFProcInfo(out WFProcInfo WFProcInfo)
        {
            IWFProcInfo _WFProcInfo;
            WFProcInfo = null;
            {
                IWFProcInfo r = this.pInterface.WFProcInfo;
                _WFProcInfo = r;
            }
            if ((_WFProcInfo != null))
            {
                WFProcInfo = new WFProcInfo(_WFProcInfo);
            }
            else
            {
                WFProcInfo = null;
            }
        }

        /// <summary>
        /// The integer is passed both ways unchanged, with no range check in the wrapper.
        /// </summary>
        public int WFHOption
        {
            get
            {
                return this.pInterface.WFHOption;
            }
            set
            {
                this.pInterface.WFHOption = value;
            }
        }

        /// <summary>
        /// The temporary and workflow parameter methods keep no managed copy. Names and values go
        /// to the interface unchecked, and stored values exist only on the engine side.
        /// </summary>
        public void SetTempParam([In] string Name, [In] object Value, [In] [MarshalAs(UnmanagedType.U1)] bool ForceUse)
        {
            this.pInterface.SetTempParam(Name, Value, ForceUse);
        }

        public object GetTempParam([In] string Name)
        {
            return this.pInterface.GetTempParam(Name);
        }

        public void ClearTempParams()
        {
            this.pInterface.ClearTempParams();
        }

        public void SetWFParam([In] string Name, [In] object Value)
        {
            this.pInterface.SetWFParam(Name, Value);
        }

        public object GetWFParam([In] string Name)
        {
            return this.pInterface.GetWFParam(Name);
        }

        /// <summary>
        /// The type code and both link-type strings are passed through unchanged; nothing is parsed
        /// or validated here.
        /// </summary>
        public void CreateWF([In] int WFType, [In] string InLinkTypeIID, [In] string OutLinkTypeIID)
        {
            this.pInterface.CreateWF(WFType, InLinkTypeIID, OutLinkTypeIID);
        }

        /// <summary>
        /// Forwards ApplyTempParams as a one-byte bool and wraps the returned descriptor as
        /// GetWFDescInfo does, passing null through.
        /// </summary>
        public void FinalizeWF([In] [MarshalAs(UnmanagedType.U1)] bool ApplyTempParams, out WFDescInfo WFDescInfo)
        {
            IWFDescInfo _WFDescInfo;
            WFDescInfo = null;
            {
                IWFDescInfo r = this.pInterface.FinalizeWF(ApplyTempParams);
                _WFDescInfo = r;
            }
            if ((_WFDescInfo != null))
            {
                WFDescInfo = new WFDescInfo(_WFDescInfo);
            }
            else
            {
                WFDescInfo = null;
            }
        }

        /// <summary>
        /// The file name goes to the interface as is. The loaded descriptor is wrapped, or null is
        /// returned when the interface gives none.
        /// </summary>
        public void LoadWF([In] string FileName, out WFDescInfo WFDescInfo)
        {
            IWFDescInfo _WFDescInfo;
            WFDescInfo = null;
            {
                IWFDescInfo r = this.pInterface.LoadWF(FileName);
                _WFDescInfo = r;
            }
            if ((_WFDescInfo != null))
            {
                WFDescInfo = new WFDescInfo(_WFDescInfo);
            }
            else
            {
                WFDescInfo = null;
            }
        }

        public void SaveWF([In] string FileName)
        {
            this.pInterface.SaveWF(FileName);
        }

        /// <summary>
        /// The returned processing info is wrapped as in GetWFProcInfo. Callbacks raised during the
        /// run reach .NET subscribers only if some event handler was added before, because the sink
        /// is connected by the first add accessor.
        /// </summary>
        public void StartWorkflow([In] [MarshalAs(UnmanagedType.U1)] bool SyncMode, [In] WFPROCMODE procMode, out WFProcInfo WFProcInfo)
        {
            IWFProcInfo _WFProcInfo;
            WFProcInfo = null;
            {
                IWFProcInfo r = this.pInterface.StartWorkflow(SyncMode, procMode);
                _WFProcInfo = r;
            }
            if ((_WFProcInfo != null))
            {
                WFProcInfo = new WFProcInfo(_WFProcInfo);
            }
            else
            {
                WFProcInfo = null;
            }
        }

        public void StopWorkflow()
        {
            this.pInterface.StopWorkflow();
        }

        /// <summary>
        /// SyncMode is marshaled as a one-byte bool; the wrapper adds no waiting of its own.
        /// </summary>
        public void PauseWorkflow([In] [MarshalAs(UnmanagedType.U1)] bool SyncMode)
        {
            this.pInterface.PauseWorkflow(SyncMode);
        }

        public void UIStepIntervention([In] int StepIndex, [In] UISTEP_IVMODE Mode)
        {
            this.pInterface.UIStepIntervention(StepIndex, Mode);
        }

        /// <summary>
        /// Both flag masks are handed to the interface unchanged as ints.
        /// </summary>
        public void AddPagesByState([In] int PageStateFlagSet, [In] int PageStateFlagNotSet)
        {
            this.pInterface.AddPagesByState(PageStateFlagSet, PageStateFlagNotSet);
        }

        public void AddPageByIndex([In] int PageIndex)
        {
            this.pInterface.AddPageByIndex(PageIndex);
        }

        /// <summary>
        /// ImgPageList is marked Optional, so callers may leave it out; both arguments travel as
        /// plain objects without any checks here.
        /// </summary>
        public void AddWFInput([In] object InputObj, [Optional] [In] object ImgPageList)
        {
            this.pInterface.AddWFInput(InputObj, ImgPageList);
        }

        public void AddWFOutput([In] string FileName, [In] string ConverterName)
        {
            this.pInterface.AddWFOutput(FileName, ConverterName);
        }

        [return : MarshalAs(UnmanagedType.U1)]
        public bool QueryStepSupport([In] string clsid, [In] string IID)
        {
            return this.pInterface.QueryStepSupport(clsid, IID);
        }

        public void RemoveAllWFObjects()
        {
            this.pInterface.RemoveAllWFObjects();
        }

        /// <summary>
        /// Same wrap-or-null pattern for the progress interface; each call builds a new WFProgress.
        /// </summary>
        public void GetWFProgress(out WFProgress WFProgress)
        {
            IWFProgress _WFProgress;
            WFProgress = null;
            {
                IWFProgress r = this.pInterface.WFProgress;
                _WFProgress = r;
            }
            if ((_WFProgress != null))
            {
                WFProgress = new WFProgress(_WFProgress);
            }
            else
            {
                WFProgress = null;
            }
        }

        public IntPtr WindowHandle
        {
            get
            {
                return this.pInterface.WindowHandle;
            }
            set
            {
                this.pInterface.WindowHandle = value;
            }
        }

        /// <summary>
        /// Wraps the descriptor of the newly created workflow, or yields null, as the other
        /// descriptor getters do.
        /// </summary>
        public void CreateNewWF(out WFDescInfo WFDescInfo)
        {
            IWFDescInfo _WFDescInfo;
            WFDescInfo = null;
            {
                IWFDescInfo r = this.pInterface.CreateNewWF();
                _WFDescInfo = r;
            }
            if ((_WFDescInfo != null))
            {
                WFDescInfo = new WFDescInfo(_WFDescInfo);
            }
            else
            {
                WFDescInfo = null;
            }
        }

        /// <summary>
        /// Combines the delegate into its field, then calls Advise, which connects the shared sink
        /// only when no subscription exists yet and otherwise just counts. Adding null still raises
        /// the count. Remove always calls Unadvise, so every remove is expected to pair with an
        /// earlier add.
        /// </summary>
        public event WorkflowBeginHandler OnWorkflowBegin
        {
            add
            {
                this.pWorkflowBeginHandler = (WorkflowBeginHandler)(Delegate.Combine(this.pWorkflowBeginHandler, value));
                this.Advise(typeof(IWFHandlerEvents), ref this.iCookieIWFHandlerEvents, ref this.iCookieIWFHandlerEventsRefCount, this.pIWFHandlerEventsClass);
            }
            remove
            {
                if (this.pWorkflowBeginHandler != (this.pWorkflowBeginHandler = (WorkflowBeginHandler)(Delegate.Remove(this.pWorkflowBeginHandler, value))))
                    this.Unadvise(typeof(IWFHandlerEvents), ref this.iCookieIWFHandlerEvents, ref this.iCookieIWFHandlerEventsRefCount);
            }
        }
        /// <summary>
        /// This and the following event accessors follow OnWorkflowBegin exactly and share its
        /// cookie and count. Subscribing to any two events therefore uses one connection with a
        /// count of two.
        /// </summary>
        public event WorkflowEndHandler OnWorkflowEnd
        {
            add
            {
                this.pWorkflowEndHandler = (WorkflowEndHandler)(Delegate.Combine(this.pWorkflowEndHandler, value));
                this.Advise(typeof(IWFHandlerEvents), ref this.iCookieIWFHandlerEvents, ref this.iCookieIWFHandlerEventsRefCount, this.pIWFHandlerEventsClass);
            }
            remove
            {
                if (this.pWorkflowEndHandler != (this.pWorkflowEndHandler = (WorkflowEndHandler)(Delegate.Remove(this.pWorkflowEndHandler, value))))
                    this.Unadvise(typeof(IWFHandlerEvents), ref this.iCookieIWFHandlerEvents, ref this.iCookieIWFHandlerEventsRefCount);
            }
        }
        public event WorkflowInfoHandler OnWorkflowInfo
        {
            add
            {
                this.pWorkflowInfoHandler = (WorkflowInfoHandler)(Delegate.Combine(this.pWorkflowInfoHandler, value));
                this.Advise(typeof(IWFHandlerEvents), ref this.iCookieIWFHandlerEvents, ref this.iCookieIWFHandlerEventsRefCount, this.pIWFHandlerEventsClass);
            }
            remove
            {
                if (this.pWorkflowInfoHandler != (this.pWorkflowInfoHandler = (WorkflowInfoHandler)(Delegate.Remove(this.pWorkflowInfoHandler, value))))
                    this.Unadvise(typeof(IWFHandlerEvents), ref this.iCookieIWFHandlerEvents, ref this.iCookieIWFHandlerEventsRefCount);
            }
        }
        public event EnterInteractiveModeHandler OnEnterInteractiveMode
        {
            add
            {
                this.pEnterInteractiveModeHandler = (EnterInteractiveModeHandler)(Delegate.Combine(this.pEnterInteractiveModeHandler, value));
                this.Advise(typeof(IWFHandlerEvents), ref this.iCookieIWFHandlerEvents, ref this.iCookieIWFHandlerEventsRefCount, this.pIWFHandlerEventsClass);
            }
            remove
            {
                if (this.pEnterInteractiveModeHandler != (this.pEnterInteractiveModeHandler = (EnterInteractiveModeHandler)(Delegate.Remove(this.pEnterInteractiveModeHandler, value))))
                    this.Unadvise(typeof(IWFHandlerEvents), ref this.iCookieIWFHandlerEvents, ref this.iCookieIWFHandlerEventsRefCount);
            }
        }
        public event LeaveInteractiveModeHandler OnLeaveInteractiveMode
        {
            add
            {
                this.pLeaveInteractiveModeHandler = (LeaveInteractiveModeHandler)(Delegate.Combine(this.pLeaveInteractiveModeHandler, value));
                this.Advise(typeof(IWFHandlerEvents), ref this.iCookieIWFHandlerEvents, ref this.iCookieIWFHandlerEventsRefCount, this.pIWFHandlerEventsClass);
            }
            remove
            {
                if (this.pLeaveInteractiveModeHandler != (this.pLeaveInteractiveModeHandler = (LeaveInteractiveModeHandler)(Delegate.Remove(this.pLeaveInteractiveModeHandler, value))))
                    this.Unadvise(typeof(IWFHandlerEvents), ref this.iCookieIWFHandlerEvents, ref this.iCookieIWFHandlerEventsRefCount);
            }
        }
        public event NewWorkflowObjectHandler OnNewWorkflowObject
        {
            add
            {
                this.pNewWorkflowObjectHandler = (NewWorkflowObjectHandler)(Delegate.Combine(this.pNewWorkflowObjectHandler, value));
                this.Advise(typeof(IWFHandlerEvents), ref this.iCookieIWFHandlerEvents, ref this.iCookieIWFHandlerEventsRefCount, this.pIWFHandlerEventsClass);
            }
            remove
            {
                if (this.pNewWorkflowObjectHandler != (this.pNewWorkflowObjectHandler = (NewWorkflowObjectHandler)(Delegate.Remove(this.pNewWorkflowObjectHandler, value))))
                    this.Unadvise(typeof(IWFHandlerEvents), ref this.iCookieIWFHandlerEvents, ref this.iCookieIWFHandlerEventsRefCount);
            }
        }
        public event WorkflowStateChangedHandler OnWorkflowStateChanged
        {
            add
            {
                this.pWorkflowStateChangedHandler = (WorkflowStateChangedHandler)(Delegate.Combine(this.pWorkflowStateChangedHandler, value));
                this.Advise(typeof(IWFHandlerEvents), ref this.iCookieIWFHandlerEvents, ref this.iCookieIWFHandlerEventsRefCount, this.pIWFHandlerEventsClass);
            }
            remove
            {
                if (this.pWorkflowStateChangedHandler != (this.pWorkflowStateChangedHandler = (WorkflowStateChangedHandler)(Delegate.Remove(this.pWorkflowStateChangedHandler, value))))
                    this.Unadvise(typeof(IWFHandlerEvents), ref this.iCookieIWFHandlerEvents, ref this.iCookieIWFHandlerEventsRefCount);
            }
        }
        
        /// <summary>
        /// Connection-point cookie for the sink; zero means the sink is not registered.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIWFHandlerEvents;
        
        /// <summary>
        /// Live subscriptions across all seven events; Unadvise disconnects when it finds this at
        /// one.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIWFHandlerEventsRefCount;
        
        /// <summary>
        /// The single sink object passed to every Advise call, created in the constructor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IWFHandlerEventsClass pIWFHandlerEventsClass;
        
        /// <summary>
        /// Set to null by Dispose; every forwarding member relies on it being non-null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IWFHandler pInterface;
        
        /// <summary>
        /// Multicast delegates, one per event, each null while it has no subscriber.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WorkflowBeginHandler pWorkflowBeginHandler;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WorkflowEndHandler pWorkflowEndHandler;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WorkflowInfoHandler pWorkflowInfoHandler;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal EnterInteractiveModeHandler pEnterInteractiveModeHandler;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LeaveInteractiveModeHandler pLeaveInteractiveModeHandler;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal NewWorkflowObjectHandler pNewWorkflowObjectHandler;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WorkflowStateChangedHandler pWorkflowStateChangedHandler;
        
        /// <summary>
        /// COM event sink: the engine calls its Fire methods, and each one reads the parent's
        /// delegate field at call time. A subscription added or removed after connecting therefore
        /// applies from the next callback.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class IWFHandlerEventsClass : CEventClass, IWFHandlerEvents
        {
            
            public WFHandler pParent;
            
            public IWFHandlerEventsClass(WFHandler pparent)
            {
                this.pParent = pparent;
            }
            
            /// <summary>
            /// Copies the invocation list into an array first, so changes to subscriptions during
            /// dispatch do not affect this round. Each subscriber gets the argument passed through
            /// AddRef and WFHandlerMarshaler. Any exception a subscriber throws is caught and
            /// dropped, so the remaining subscribers still run and nothing propagates back to the
            /// caller.
            /// </summary>
            public virtual void FireWorkflowBegin(IWFHandler Handler)
            {
                if ((pParent.pWorkflowBeginHandler != null))
                {
                    Delegate[] dels = pParent.pWorkflowBeginHandler.GetInvocationList();
                    for (int i = 0; (i < dels.Length); i = (i + 1))
                    {
                        Delegate del = dels[i];
                        if ((del != null))
                        {
                            try
                            {
                                ((WorkflowBeginHandler)(del))(WFHandlerMarshaler.InterfaceToClass((AddRef(Handler) as IWFHandler)));
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                // Called once after dispatch, and also when there are no subscribers.
                Release(Handler);
            }

            public virtual void FireWorkflowEnd(IWFHandler Handler)
            {
                if ((pParent.pWorkflowEndHandler != null))
                {
                    Delegate[] dels = pParent.pWorkflowEndHandler.GetInvocationList();
                    for (int i = 0; (i < dels.Length); i = (i + 1))
                    {
                        Delegate del = dels[i];
                        if ((del != null))
                        {
                            try
                            {
                                ((WorkflowEndHandler)(del))(WFHandlerMarshaler.InterfaceToClass((AddRef(Handler) as IWFHandler)));
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                Release(Handler);
            }

            /// <summary>
            /// As FireWorkflowBegin, but with two interface arguments: each goes through AddRef and
            /// its own marshaler for every subscriber, and both are released after the loop.
            /// Severity passes unchanged.
            /// </summary>
            public virtual void FireWorkflowInfo(IWFHandler Handler, WFSEVERITY Severity, IWFInfoTag Info)
            {
                if ((pParent.pWorkflowInfoHandler != null))
                {
                    Delegate[] dels = pParent.pWorkflowInfoHandler.GetInvocationList();
                    for (int i = 0; (i < dels.Length); i = (i + 1))
                    {
                        Delegate del = dels[i];
                        if ((del != null))
                        {
                            try
                            {
                                ((WorkflowInfoHandler)(del))(WFHandlerMarshaler.InterfaceToClass((AddRef(Handler) as IWFHandler)), Severity, WFInfoTagMarshaler.InterfaceToClass((AddRef(Info) as IWFInfoTag)));
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                Release(Handler);
                Release(Info);
            }

            /// <summary>
            /// The step index is forwarded unchanged; the dispatch and release steps match
            /// FireWorkflowBegin.
            /// </summary>
            public virtual void FireEnterInteractiveMode(IWFHandler Handler, int StepIndex)
            {
                if ((pParent.pEnterInteractiveModeHandler != null))
                {
                    Delegate[] dels = pParent.pEnterInteractiveModeHandler.GetInvocationList();
                    for (int i = 0; (i < dels.Length); i = (i + 1))
                    {
                        Delegate del = dels[i];
                        if ((del != null))
                        {
                            try
                            {
                                ((EnterInteractiveModeHandler)(del))(WFHandlerMarshaler.InterfaceToClass((AddRef(Handler) as IWFHandler)), StepIndex);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                Release(Handler);
            }

            public virtual void FireLeaveInteractiveMode(IWFHandler Handler, int StepIndex)
            {
                if ((pParent.pLeaveInteractiveModeHandler != null))
                {
                    Delegate[] dels = pParent.pLeaveInteractiveModeHandler.GetInvocationList();
                    for (int i = 0; (i < dels.Length); i = (i + 1))
                    {
                        Delegate del = dels[i];
                        if ((del != null))
                        {
                            try
                            {
                                ((LeaveInteractiveModeHandler)(del))(WFHandlerMarshaler.InterfaceToClass((AddRef(Handler) as IWFHandler)), StepIndex);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                Release(Handler);
            }

            /// <summary>
            /// The handler and the new object each go through AddRef and their marshalers per
            /// subscriber. Both are released after dispatch, even when nobody subscribed.
            /// </summary>
            public virtual void FireNewWorkflowObject(IWFHandler Handler, IWFObject Object, int StepIndex)
            {
                if ((pParent.pNewWorkflowObjectHandler != null))
                {
                    Delegate[] dels = pParent.pNewWorkflowObjectHandler.GetInvocationList();
                    for (int i = 0; (i < dels.Length); i = (i + 1))
                    {
                        Delegate del = dels[i];
                        if ((del != null))
                        {
                            try
                            {
                                ((NewWorkflowObjectHandler)(del))(WFHandlerMarshaler.InterfaceToClass((AddRef(Handler) as IWFHandler)), WFObjectMarshaler.InterfaceToClass((AddRef(Object) as IWFObject)), StepIndex);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                Release(Handler);
                Release(Object);
            }

            /// <summary>
            /// The state value is passed to subscribers unchanged.
            /// </summary>
            public virtual void FireWorkflowStateChanged(IWFHandler Handler, WFEXEC_STATE State)
            {
                if ((pParent.pWorkflowStateChangedHandler != null))
                {
                    Delegate[] dels = pParent.pWorkflowStateChangedHandler.GetInvocationList();
                    for (int i = 0; (i < dels.Length); i = (i + 1))
                    {
                        Delegate del = dels[i];
                        if ((del != null))
                        {
                            try
                            {
                                ((WorkflowStateChangedHandler)(del))(WFHandlerMarshaler.InterfaceToClass((AddRef(Handler) as IWFHandler)), State);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                Release(Handler);
            }
        }

        /// <summary>
        /// Subscriber signatures: interface arguments arrive as wrappers produced by the marshalers
        /// in the sink, while step indexes, severity and state arrive unchanged.
        /// </summary>
        public delegate void EnterInteractiveModeHandler(WFHandler Handler, int StepIndex);

        public delegate void LeaveInteractiveModeHandler(WFHandler Handler, int StepIndex);

        public delegate void NewWorkflowObjectHandler(WFHandler Handler, WFObject Object, int StepIndex);

        public delegate void WorkflowBeginHandler(WFHandler Handler);

        public delegate void WorkflowEndHandler(WFHandler Handler);

        public delegate void WorkflowInfoHandler(WFHandler Handler, WFSEVERITY Severity, WFInfoTag Info);

        public delegate void WorkflowStateChangedHandler(WFHandler Handler, WFEXEC_STATE State);



        /// <summary>
        /// Locks on this so two add accessors cannot both see a zero cookie and connect twice. For
        /// example, the first add finds the connection point for the IWFHandlerEvents GUID and
        /// registers the sink; a non-zero cookie then takes the count from 0 to 1. A second add on
        /// any event sees the cookie and only raises the count to 2.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Advise(Type type, ref int iCookie, ref int iRefCount, Object pEvents)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((iCookie == 0))
                {
                    IConnectionPointContainer cpc = ((IConnectionPointContainer)(this.pInterface));
                    IConnectionPoint p = default(IConnectionPoint);
                    Guid guid = type.GUID;
                    // If the lookup or registration throws, the finally still releases the lock
                    // and the count is not raised, although the add accessor has already stored
                    // the delegate.
                    cpc.FindConnectionPoint(ref guid, out p);
                    p.Advise(pEvents, out iCookie);
                    // Only the cookie is kept; the connection point is released here and looked up
                    // again in Unadvise.
                    Marshal.ReleaseComObject(p);
                    // A zero cookie counts as not connected, so the count stays put and the next
                    // add tries to connect again.
                    if ((iCookie != 0))
                    {
                        iRefCount = (iRefCount + 1);
                    }
                }
                else
                {
                    iRefCount = (iRefCount + 1);
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Uses the same lock and disconnects only on the last subscription. Continuing the
        /// example, a remove at count 2 just lowers it to 1. A remove at count 1 looks up the
        /// connection point, unregisters the cookie, resets it to 0 and lowers the count to 0.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Unadvise(Type type, ref int iCookie, ref int iRefCount)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (((iCookie != 0) 
                            && (iRefCount == 1)))
                {
                    IConnectionPointContainer cpc = ((IConnectionPointContainer)(this.pInterface));
                    IConnectionPoint p = default(IConnectionPoint);
                    Guid guid = type.GUID;
                    cpc.FindConnectionPoint(ref guid, out p);
                    p.Unadvise(iCookie);
                    Marshal.ReleaseComObject(p);
                    iCookie = 0;
                }
                // Decrements on every call, also when the cookie is already zero, so the count
                // stays correct only while adds and removes pair up.
                iRefCount = iRefCount - 1;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// True takes the explicit release path. False takes the finalization path, which also
        /// writes strStack to debug output when it is set.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            if (p)
            {
                if (this.iCookieIWFHandlerEvents != 0)
                {
                    this.iCookieIWFHandlerEventsRefCount = 1;
                    try
                    {
                        this.Unadvise(typeof(IWFHandlerEvents), ref this.iCookieIWFHandlerEvents, ref this.iCookieIWFHandlerEventsRefCount);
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

        /// <summary>
        /// Any exception from ReleaseComObject is swallowed, and pInterface is nulled either way,
        /// so a second Dispose finds null and does nothing.
        /// </summary>
        private void ReleaseInterface()
        {
            try
            {
                if (!(pInterface is  null))
                Marshal.ReleaseComObject(pInterface);
            }
            catch
            {
            }
            pInterface = null;
        }

        /// <summary>
        /// Same release as ReleaseInterface, preceded by writing strStack to the debug listeners
        /// when non-null; the constructor leaves it null.
        /// </summary>
        private void ReleaseInterfaceOnFinalize()
        {
            if (!(strStack is  null))
            {
                Debug.Write(strStack);
            }
            try
            {
                if (!(pInterface is  null))
                Marshal.ReleaseComObject(pInterface);
            }
            catch
            {
            }
            pInterface = null;
        }

        /// <summary>
        /// Runs the explicit release path, then tells the runtime not to call a finalizer for this
        /// object, since its interface is already released.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
