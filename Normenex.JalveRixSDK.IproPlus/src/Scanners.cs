/*
 * Wraps the engine's COM scanner collection for .NET callers. Calls on Scanners go straight to the
 * IScanners interface, and any scanner or engine object the engine hands back is put in a new .NET
 * wrapper, or returned as null when the engine returns null. The three public events share one COM
 * connection: each add or remove updates its own delegate field, then calls Advise or Unadvise,
 * which connect on the first subscription and disconnect when the shared count is one. The nested
 * sink receives the engine's callbacks and invokes the subscribed delegates one by one. Dispose
 * releases the COM reference and sets it to null, so later calls that use it throw
 * NullReferenceException.
 */
using Normenex.JalveRix.CSDK;
 using System; 
 using System.Collections; 
using System.ComponentModel;
 using System.Diagnostics; 
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
namespace Normenex.JalveRix.CSDK.IproPlus
{

    #region Scanners CoClass
    public class Scanners : IproPlusClass, IDisposable
    {
        /// <summary>
        /// COM interface reference for the scanner collection; it is set in the constructor and set
        /// to null by either release path.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IScanners pInterface;
        /// <summary>
        /// Event sink created once in the constructor and passed to every Advise call, so the
        /// connection always targets this same object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal IScannersEventsClass pIScannersEventsClass;
        /// <summary>
        /// Connection cookie returned by the engine; 0 means no connection is open, and Advise only
        /// connects while it is 0.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIScannersEvents;
        /// <summary>
        /// Count of current subscriptions across all three events. Example: adding OnSettingsLoaded
        /// and then OnSelectionChanged takes it from 0 to 1, which connects, and then to 2.
        /// Removing both takes it to 1, and then, since it is 1 and a cookie is set, the second
        /// removal disconnects and the count reaches 0.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIScannersEventsRefCount;
        /// <summary>
        /// Multicast handler lists that the sink reads directly when the engine fires; each is null
        /// while no handler is attached.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal ScanWizardFinishedHandler pScanWizardFinishedHandler;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SettingsLoadedHandler pSettingsLoadedHandler;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SelectionChangedHandler pSelectionChangedHandler;
        /// <summary>
        /// Gives the base class the COM interface as a plain object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            get
            {
                return this.pInterface;
            }
        }

        // Methods
        internal Scanners(object p)
        {
            this.strStack = null;
            // The cast throws InvalidCastException if the object does not implement IScanners.
            this.pInterface = (IScanners)p;
            CDebugObjects.Debug(this);
            // Start with no connection, no subscribers and empty handler lists.
            this.iCookieIScannersEvents = 0;
            this.iCookieIScannersEventsRefCount = 0;
            this.pScanWizardFinishedHandler = null;
            this.pSettingsLoadedHandler = null;
            this.pSelectionChangedHandler = null;
            // One sink per wrapper; it keeps a back reference so it can read the handler fields
            // above.
            this.pIScannersEventsClass = new IScannersEventsClass(this);
        }
 
        /// <summary>
        /// Dispose path: releases the COM reference, ignores any exception from the release, and
        /// sets the field to null so a second Dispose finds nothing to release.
        /// </summary>
        private void ReleaseOnDispose()
        {
            try
            {
                IScanners p = this.pInterface;
                if (p != null)
                {
                    if (this.iCookieIScannersEvents != 0)
                    {
                        this.iCookieIScannersEventsRefCount = 1;
                        try
                        {
                            this.Unadvise(typeof(IScannersEvents), ref this.iCookieIScannersEvents, ref this.iCookieIScannersEventsRefCount);
                        }
                        catch
                        {
                        }
                    }
                    Marshal.ReleaseComObject(p);
                }
            }
            catch
            {
            }
            this.pInterface = null;
        }
 

        // Finalizer

        private void ReleaseOnFinalize()
        {
            // Finalize path: writes strStack to debug output when it is set, then releases the
            // same way as the dispose path.
            if (this.strStack != null)
            {
                Debug.Write(this.strStack);
            }
            try
            {
                IScanners p = this.pInterface;
                if (p != null)
                {
                    Marshal.ReleaseComObject(p);
                }
            }
            catch
            {
            }
            this.pInterface = null;
        }
 

		 
        /// <summary>
        /// Hands the engine's enumerator to ScannerEnumerator so that foreach can walk the
        /// collection.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return new ScannerEnumerator(this.pInterface.GetEnumerator());
        }

        /// <summary>
        /// Item goes to the engine unchanged. The scanner found is put in a new Scanner wrapper on
        /// every call, or null is returned when the engine gives null.
        /// </summary>
        public void GetItem(object Item, out Scanner Scanner)
        {
            Scanner helper;
            IScanner scanner = this.pInterface[Item];
            if (scanner != null)
            {
                helper = new Scanner(scanner);
            }
            else
            {
                helper = null;
            }
            Scanner = helper;
        }

        // Properties
        public int Count
        {
            get
            {
                return this.pInterface.Count;
            }
        }

        public SCCFG_LOC ConfigFileLocation
        {
            get
            {
                return this.pInterface.ConfigFileLocation;
            }
            set
            {
                this.pInterface.ConfigFileLocation = value;
            }
        }

        public void GetEngine(out Engine Engine)
        {
            Engine helper;
            IEngine engine = this.pInterface.Engine;
            if (engine != null)
            {
                helper = new Engine(engine);
            }
            else
            {
                helper = null;
            }
            Engine = helper;
        }

        /// <summary>
        /// ApplicationName and Asynchronously have default values; Asynchronously is marshalled as
        /// a one-byte boolean.
        /// </summary>
        public void ScannerWizard([In, Optional, DefaultParameterValue("IproPlus v16.0")] string ApplicationName, [In, Optional] IntPtr hWnd, [In, Optional, DefaultParameterValue(false), MarshalAs(UnmanagedType.U1)] bool Asynchronously)
        {
            this.pInterface.ScannerWizard(ApplicationName, hWnd, Asynchronously);
        }

        public void LoadSettings([In] string FileName)
        {
            this.pInterface.LoadSettings(FileName);
        }

        public void SaveSettings([In] string FileName)
        {
            this.pInterface.SaveSettings(FileName);
        }

        /// <summary>
        /// Width and Height are filled by the engine for the given format, with no conversion or
        /// checks here.
        /// </summary>
        public void GetPaperSize([In] RSDPP PaperFormat, out int Width, out int Height)
        {
            this.pInterface.GetPaperSize(PaperFormat, out Width, out Height);
        }

        /// <summary>
        /// A null Setting passes null to the engine through the null-conditional access; otherwise
        /// its interface is passed. The result is wrapped as in GetItem.
        /// </summary>
        public void Selected([In, Optional] SettingManager Setting, out Scanner Scanner)
        {
            Scanner helper;
            IScanner scanner = this.pInterface.Selected(Setting?.pInterface);
            if (scanner != null)
            {
                helper = new Scanner(scanner);
            }
            else
            {
                helper = null;
            }
            Scanner = helper;
        }

        // Events
        public event ScanWizardFinishedHandler OnScanWizardFinished
        {
            add
            {
                // The handler is combined into the list before Advise, so it is already present if
                // the engine fires as soon as the connection opens.
                this.pScanWizardFinishedHandler = (ScanWizardFinishedHandler)Delegate.Combine(this.pScanWizardFinishedHandler, value);
                this.Advise(typeof(IScannersEvents), ref this.iCookieIScannersEvents, ref this.iCookieIScannersEventsRefCount, this.pIScannersEventsClass);
            }
            remove
            {
                // The handler is removed first; Unadvise then disconnects only if this was the
                // last counted subscription.
                if (this.pScanWizardFinishedHandler != (this.pScanWizardFinishedHandler = (ScanWizardFinishedHandler)Delegate.Remove(this.pScanWizardFinishedHandler, value)))
                    this.Unadvise(typeof(IScannersEvents), ref this.iCookieIScannersEvents, ref this.iCookieIScannersEventsRefCount);
            }
        }

        public event SettingsLoadedHandler OnSettingsLoaded
        {
            add
            {
                this.pSettingsLoadedHandler = (SettingsLoadedHandler)Delegate.Combine(this.pSettingsLoadedHandler, value);
                this.Advise(typeof(IScannersEvents), ref this.iCookieIScannersEvents, ref this.iCookieIScannersEventsRefCount, this.pIScannersEventsClass);
            }
            remove
            {
                if (this.pSettingsLoadedHandler != (this.pSettingsLoadedHandler = (SettingsLoadedHandler)Delegate.Remove(this.pSettingsLoadedHandler, value)))
                    this.Unadvise(typeof(IScannersEvents), ref this.iCookieIScannersEvents, ref this.iCookieIScannersEventsRefCount);
            }
        }

        public event SelectionChangedHandler OnSelectionChanged
        {
            add
            {
                this.pSelectionChangedHandler = (SelectionChangedHandler)Delegate.Combine(this.pSelectionChangedHandler, value);
                this.Advise(typeof(IScannersEvents), ref this.iCookieIScannersEvents, ref this.iCookieIScannersEventsRefCount, this.pIScannersEventsClass);
            }
            remove
            {
                if (this.pSelectionChangedHandler != (this.pSelectionChangedHandler = (SelectionChangedHandler)Delegate.Remove(this.pSelectionChangedHandler, value)))
                    this.Unadvise(typeof(IScannersEvents), ref this.iCookieIScannersEvents, ref this.iCookieIScannersEventsRefCount);
            }
        }

        /// <summary>
        /// Connects on the first subscription and only counts the later ones. The lock on this
        /// serialises concurrent adds and removes so that the cookie and count change together. The
        /// connection point is found by the GUID of the events interface type, and its wrapper is
        /// released right away because only the cookie is needed to disconnect. On that first call
        /// the count rises only if the engine returned a nonzero cookie.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Advise(System.Type type, ref int iCookie, ref int iRefCount, object pEvents)
        {
            Monitor.Enter(this);
            try
            {
                IConnectionPoint point;
                if (iCookie == 0)
                {
                    IConnectionPointContainer pInterface = (IConnectionPointContainer)this.pInterface;
                    System.Guid riid = type.GUID;
                    pInterface.FindConnectionPoint(ref riid, out point);
                    point.Advise(pEvents ,out iCookie);
                    Marshal.ReleaseComObject(point);
                    if (iCookie != 0)
                    {
                        iRefCount += 1;
                    }
                }
                else
                {
                    iRefCount += 1;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Disconnects only when a connection is open and the count is 1, then resets the cookie to
        /// 0 so that the next Advise reconnects. The count drops by one in every case. Runs under
        /// the same lock as Advise.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Unadvise(System.Type type, ref int iCookie, ref int iRefCount)
        {
            Monitor.Enter(this);
            try
            {
                if ((iCookie != 0) && (iRefCount == 1))
                {
                    IConnectionPointContainer pInterface = (IConnectionPointContainer)this.pInterface;
                    System.Guid riid = type.GUID;
                    pInterface.FindConnectionPoint(ref riid, out IConnectionPoint point);
                    point.Unadvise(iCookie);
                    Marshal.ReleaseComObject(point);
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
        /// true comes from Dispose and takes the plain release path; false takes the path that also
        /// writes strStack.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            if (p)
            {
                this.ReleaseOnDispose();
            }
            else
            {
                this.ReleaseOnFinalize();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Nested Types 
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class IScannersEventsClass : CEventClass, IScannersEvents
        {
            // Fields
            public Scanners pParent;

            // Methods
            public IScannersEventsClass(Scanners pparent)
            {
                // Back reference that every Fire method uses to reach the current handler lists.
                this.pParent = pparent;
            }

            /// <summary>
            /// Called when the engine reports that the scanner wizard has finished. The invocation
            /// list is copied before the loop, and each handler runs in its own try block, so one
            /// throwing handler neither stops the rest nor lets the exception reach the engine.
            /// Each handler gets its own wrapper built from CEventClass.AddRef of the incoming
            /// interface. CEventClass.Release is called on that interface once after the loop, even
            /// when no handlers are attached.
            /// </summary>
            public virtual void FireScanWizardFinished(IScanners Scanners, int ErrorCode)
            {
                if (this.pParent.pScanWizardFinishedHandler != null)
                {
                    Delegate[] pScanWizardFinishedHandler = this.pParent.pScanWizardFinishedHandler.GetInvocationList();
                    for (int i = 0; i < pScanWizardFinishedHandler.Length; i++)
                    {
                        ScanWizardFinishedHandler handler = (ScanWizardFinishedHandler)pScanWizardFinishedHandler[i];
                        if (handler != null)
                        {
                            try
                            {
                                handler(ScannersMarshaler.InterfaceToClass(CEventClass.AddRef(Scanners) as IScanners), ErrorCode);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                CEventClass.Release(Scanners);
            }

            /// <summary>
            /// Same pattern as FireScanWizardFinished, with the collection as the only argument.
            /// </summary>
            public virtual void FireSettingsLoaded(IScanners Scanners)
            {
                if (this.pParent.pSettingsLoadedHandler != null)
                {
                    Delegate[] pSettingsLoadedHandler = this.pParent.pSettingsLoadedHandler.GetInvocationList();
                    for (int i = 0; i < pSettingsLoadedHandler.Length; i++)
                    {
                        SettingsLoadedHandler handler = (SettingsLoadedHandler)pSettingsLoadedHandler[i];
                        if (handler != null)
                        {
                            try
                            {
                                handler(ScannersMarshaler.InterfaceToClass(CEventClass.AddRef(Scanners) as IScanners));
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                CEventClass.Release(Scanners);
            }

            /// <summary>
            /// Same pattern, but two arguments are wrapped for each handler, and both incoming
            /// interfaces are released after the loop.
            /// </summary>
            public virtual void FireSelectionChanged(IScanners Scanners, IScanner Scanner)
            {
                if (this.pParent.pSelectionChangedHandler != null)
                {
                    Delegate[] pSelectionChangedHandler = this.pParent.pSelectionChangedHandler.GetInvocationList();
                    for (int i = 0; i < pSelectionChangedHandler.Length; i++)
                    {
                        SelectionChangedHandler handler = (SelectionChangedHandler)pSelectionChangedHandler[i];
                        if (handler != null)
                        {
                            try
                            {
                                handler(ScannersMarshaler.InterfaceToClass(CEventClass.AddRef(Scanners) as IScanners), ScannerMarshaler.InterfaceToClass(CEventClass.AddRef(Scanner) as IScanner));
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                CEventClass.Release(Scanners);
                CEventClass.Release(Scanner);
            }
        }

        /// <summary>
        /// ErrorCode reaches handlers unchanged from the engine.
        /// </summary>
        public delegate void ScanWizardFinishedHandler(Scanners Scanners, int ErrorCode);

        public delegate void SelectionChangedHandler(Scanners Scanners, Scanner Scanner);

        public delegate void SettingsLoadedHandler(Scanners Scanners);
    }
  
  
    #endregion
}
