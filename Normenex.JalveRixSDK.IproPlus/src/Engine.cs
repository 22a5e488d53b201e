/*
 * Wraps a COM engine object. Creating an Engine activates the component and keeps its IEngine
 * interface. Every property and method then forwards to that interface, and wraps any returned
 * sub-interface in a matching managed class, or yields null. The two events share a single
 * connection-point subscription: adding a handler appends it to a delegate field and calls Advise,
 * which connects once and afterwards only counts. Removing a handler calls Unadvise, which
 * disconnects when the count drops from one. The engine calls back into the nested
 * IEngineEventsClass, which invokes the stored handlers, and Dispose releases the interface.
 */
namespace Normenex.JalveRix.CSDK.IproPlus {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    using Normenex.JalveRix.CSDK.IproPlusCLib;

    public class Engine : IproPlusClass, IDisposable
    {
        /// <summary>
        /// Signatures of the callbacks dispatched by FireModuleStateChange and FireHelp; handlers
        /// receive the engine's arguments unchanged.
        /// </summary>
        public delegate void ModuleStateChangeHandler(string Path, string Module, MODULESTATUS Status);
        public delegate void HelpHandler(HELPCALLER HELPCALLER, IntPtr HandleCaller, HELPTYPE HELPTYPE, int HelpItem);

        /// <summary>
        /// Connection-point cookie for the IEngineEvents subscription; zero means not connected,
        /// and Unadvise sets it back to zero after disconnecting.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIEngineEvents;
        /// <summary>
        /// Number of counted subscriptions against the current connection, shared by
        /// OnModuleStateChange and OnHelp. Example: two adds give 2, one remove leaves 1 with the
        /// connection open, and a second remove disconnects and leaves 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal int iCookieIEngineEventsRefCount;
        /// <summary>
        /// Sink handed to the connection point; each constructor creates it once, so every Advise
        /// on this instance passes the same object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal Engine.IEngineEventsClass pIEngineEventsClass;
        /// <summary>
        /// The wrapped COM interface; it is null after either release method runs, or when creation
        /// returned nothing.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal IEngine pInterface;
        /// <summary>
        /// Multicast delegates read by the sink at callback time, so handlers added after the
        /// connection exists are reached without reconnecting.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal Engine.ModuleStateChangeHandler pModuleStateChangeHandler;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Engine.HelpHandler pHelpHandler;
        /// <summary>
        /// Gives the base class the raw interface as a plain object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            get
            {
                return this.pInterface;
            }
        }
        /// <summary>
        /// Creates a new engine component rather than wrapping one obtained elsewhere.
        /// </summary>
        public Engine()
        {
            // The COM object is created while the activation context object is alive; the using
            // block disposes it once construction finishes or throws.
            using (CActivationContext activationContext = new CActivationContext())
            {
                strStack = null;
                object instance = null;
                int hr;
                Guid interfaceId;
                // Fixed class identifier of the component; the interface identifier comes from the
                // Guid attribute on the IEngine type.
                Guid classId = new Guid("839267A9-694B-466D-AF5A-AD0053F6EA4E");
                interfaceId = typeof(IEngine).GUID;
                // hr is kept only to be reported in the exception below; a non-null result that
                // lacks IEngine makes the cast throw InvalidCastException.
                hr = (int)CActivationContext.CoCreateInstance(ref classId, null, 1, ref interfaceId, out instance);
                IEngine pInterface = (IEngine)instance;
                this.pInterface = pInterface;
                // A null result leaves the field null and throws a COMException carrying hr as its
                // error code, before any event state below is set up.
                if (pInterface == null)
                {
                    throw new COMException("Jalverix SDK directory was not found.", hr);
                }
                CDebugObjects.Debug(this);
                this.iCookieIEngineEvents = 0;
                this.iCookieIEngineEventsRefCount = 0;
                this.pModuleStateChangeHandler = null;
                this.pHelpHandler = null;
                // Creating the sink does not connect anything; the first handler added triggers
                // the connection.
                this.pIEngineEventsClass = new Engine.IEngineEventsClass(this);
            }
        }
        /// <summary>
        /// Wraps an interface already obtained from the engine, as Image.GetEngine does, without an
        /// activation context; a null p leaves pInterface null.
        /// </summary>
        internal Engine(object p)
        {
            strStack = null;
            this.pInterface = (IEngine)p;
            CDebugObjects.Debug(this);
            this.iCookieIEngineEvents = 0;
            this.iCookieIEngineEventsRefCount = 0;
            this.pModuleStateChangeHandler = null;
            this.pHelpHandler = null;
            this.pIEngineEventsClass = new Engine.IEngineEventsClass(this);
        }
        /// <summary>
        /// Releases this instance's wrapper reference, discards any exception from the release, and
        /// clears the field regardless, so a second call finds null and does nothing.
        /// </summary>
        private void ReleaseInterface()
        {
            try
            {
                IEngine pInterface = this.pInterface;
                if (pInterface != null)
                {
                    Marshal.ReleaseComObject(pInterface);
                }
            }
            catch
            {
            }
            this.pInterface = null;
        }
        /// <summary>
        /// Same release as ReleaseInterface, preceded by writing strStack to debug output when it
        /// is set; Dispose(false) takes this path.
        /// </summary>
        private void FinalReleaseInterface()
        {
            if (strStack != null)
            {
                Debug.Write(strStack);
            }
            try
            {
                IEngine pInterface = this.pInterface;
                if (pInterface != null)
                {
                    Marshal.ReleaseComObject(pInterface);
                }
            }
            catch
            {
            }
            this.pInterface = null;
        }
        /// <summary>
        /// Properties read or write through the interface on every access with no caching; once the
        /// interface has been released, each access throws NullReferenceException.
        /// </summary>
        public int Version
        {
            get
            {
                return this.pInterface.Version;
            }
        }
        public string SerialNumber
        {
            get
            {
                return this.pInterface.SerialNumber;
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
        public string ProductName
        {
            get
            {
                return this.pInterface.ProductName;
            }
            set
            {
                this.pInterface.ProductName = value;
            }
        }
        public int TimeOut
        {
            get
            {
                return this.pInterface.TimeOut;
            }
            set
            {
                this.pInterface.TimeOut = value;
            }
        }
        /// <summary>
        /// Each Get method reads the object from the engine and wraps it in a new managed instance
        /// per call, so two calls give two distinct wrappers; a null from the engine is passed out
        /// as null rather than thrown.
        /// </summary>
        public void GetDocuments(
            [Out] out Documents Documents
        )
        {
            Documents result = null;
            IDocuments native = this.pInterface.Documents;
            if (native != null)
            {
                result = new Documents(native);
            }
            Documents = result;
        }
        public void GetModuleInfos(
            [Out] out ModuleInfos ModuleInfos
        )
        {
            ModuleInfos result = null;
            IModuleInfos native = this.pInterface.ModuleInfos;
            if (native != null)
            {
                result = new ModuleInfos(native);
            }
            ModuleInfos = result;
        }
        public void GetUILanguages(
            [Out] out UILanguages UILanguages
        )
        {
            UILanguages result = null;
            IUILanguages native = this.pInterface.UILanguages;
            if (native != null)
            {
                result = new UILanguages(native);
            }
            UILanguages = result;
        }
        public void GetScanners(
            [Out] out Scanners Scanners
        )
        {
            Scanners result = null;
            IScanners native = this.pInterface.Scanners;
            if (native != null)
            {
                result = new Scanners(native);
            }
            Scanners = result;
        }
        public void GetConverters(
            [Out] out Converters Converters
        )
        {
            Converters result = null;
            IConverters native = this.pInterface.Converters;
            if (native != null)
            {
                result = new Converters(native);
            }
            Converters = result;
        }
        public void GetVerticalDictionaries(
            [Out] out VerticalDictionaries VertDicts
        )
        {
            VerticalDictionaries result = null;
            IVerticalDictionaries native = this.pInterface.VerticalDictionaries;
            if (native != null)
            {
                result = new VerticalDictionaries(native);
            }
            VertDicts = result;
        }
        public void GetRecognitionLanguages(
            [Out] out RecognitionLanguages RecognitionLanguages
        )
        {
            RecognitionLanguages result = null;
            IRecognitionLanguages native = this.pInterface.RecognitionLanguages;
            if (native != null)
            {
                result = new RecognitionLanguages(native);
            }
            RecognitionLanguages = result;
        }
        public void GetSpellLanguages(
            [Out] out SpellLanguages SpellLanguages
        )
        {
            SpellLanguages result = null;
            ISpellLanguages native = this.pInterface.SpellLanguages;
            if (native != null)
            {
                result = new SpellLanguages(native);
            }
            SpellLanguages = result;
        }
        public void GetBarcodeTypes(
            [Out] out BarcodeTypes BarcodeTypes
        )
        {
            BarcodeTypes result = null;
            IBarcodeTypes native = this.pInterface.BarcodeTypes;
            if (native != null)
            {
                result = new BarcodeTypes(native);
            }
            BarcodeTypes = result;
        }
        public void GetImageFiles(
            [Out] out ImageFiles ImageFiles
        )
        {
            ImageFiles result = null;
            IImageFiles native = this.pInterface.ImageFiles;
            if (native != null)
            {
                result = new ImageFiles(native);
            }
            ImageFiles = result;
        }
        /// <summary>
        /// Same null-preserving wrap as the getters above; nothing is cached between calls.
        /// </summary>
        public void GetMemoryBitmaps(
            [Out] out MemoryBitmaps MemoryBitmaps
        )
        {
            MemoryBitmaps result = null;
            IMemoryBitmaps native = this.pInterface.MemoryBitmaps;
            if (native != null)
            {
                result = new MemoryBitmaps(native);
            }
            MemoryBitmaps = result;
        }
        public LANGUAGES UILang
        {
            get
            {
                return this.pInterface.UILang;
            }
            set
            {
                this.pInterface.UILang = value;
            }
        }
        /// <summary>
        /// UDManager and SettingManager follow the same pattern, wrapping a fresh object each time.
        /// </summary>
        public void GetUDManager(
            [Out] out UDManager UDManager
        )
        {
            UDManager result = null;
            IUDManager native = this.pInterface.UDManager;
            if (native != null)
            {
                result = new UDManager(native);
            }
            UDManager = result;
        }
        public void GetSettingManager(
            [Out] out SettingManager SettingManager
        )
        {
            SettingManager result = null;
            ISettingManager native = this.pInterface.SettingManager;
            if (native != null)
            {
                result = new SettingManager(native);
            }
            SettingManager = result;
        }
        /// <summary>
        /// Type and Path are forwarded unchanged, with no validation on the managed side;
        /// GetDialogFolderPath reads back through the same interface.
        /// </summary>
        public void SetDialogFolderPath(
            [In] DIALOG_FOLDER Type,
            [In] string Path
        )
        {
            this.pInterface.SetDialogFolderPath(Type, Path);
        }
        public string GetDialogFolderPath(
            [In] DIALOG_FOLDER Type
        )
        {
            return this.pInterface.GetDialogFolderPath(Type);
        }
        public int ProcessID
        {
            get
            {
                return this.pInterface.ProcessID;
            }
        }
        /// <summary>
        /// Every argument is optional and defaults to an empty string when omitted, and all four go
        /// straight to the engine's Init.
        /// </summary>
        public void Init(
            [In, Optional, DefaultParameterValue("")] string CompanyName,
            [In, Optional, DefaultParameterValue("")] string ProductName,
            [In, Optional, DefaultParameterValue("")] string OEMLicenseFileName,
            [In, Optional, DefaultParameterValue("")] string OEMLicenseKey
        )
        {
            this.pInterface.Init(CompanyName, ProductName, OEMLicenseFileName, OEMLicenseKey);
        }
        public void SetDefaults()
        {
            this.pInterface.SetDefaults();
        }
        public void SaveSettings(
            [In] string FileName
        )
        {
            this.pInterface.SaveSettings(FileName);
        }
        public void LoadSettings(
            [In] string FileName
        )
        {
            this.pInterface.LoadSettings(FileName);
        }
        /// <summary>
        /// OEMID and OEMPW are passed as plain integers along with the file name, with no checking
        /// here.
        /// </summary>
        public void LoadLicenseFile(
            [In] string FileName,
            [In] int OEMID,
            [In] int OEMPW
        )
        {
            this.pInterface.LoadLicenseFile(FileName, OEMID, OEMPW);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsMultiPageFormat(
            [In] IMF_FORMAT ImgFileFormat
        )
        {
            return this.pInterface.IsMultiPageFormat(ImgFileFormat);
        }
        /// <summary>
        /// Returns the engine's text for the error code and sets Name through the out parameter in
        /// the same call.
        /// </summary>
        public string GetErrorInfo(
            [In] int Error,
            [Out] out string Name
        )
        {
            return this.pInterface.GetErrorInfo(Error, out Name);
        }
        /// <summary>
        /// Wraps the descriptor the engine returns for FileName; a null result is passed out as
        /// null.
        /// </summary>
        public void GetWFFileInfo(
            [In] string FileName,
            [Out] out WFDescInfo WFDescInfo
        )
        {
            WFDescInfo result = null;
            IWFDescInfo native = this.pInterface.GetWFFileInfo(FileName);
            if (native != null)
            {
                result = new WFDescInfo(native);
            }
            WFDescInfo = result;
        }
        /// <summary>
        /// Unlike the property-based getters, this calls a method taking a LINKTYPE, but wraps its
        /// result the same way.
        /// </summary>
        public void Links(
            [In] LINKTYPE Type,
            [Out] out Links Links
        )
        {
            Links result = null;
            ILinks native = this.pInterface.Links(Type);
            if (native != null)
            {
                result = new Links(native);
            }
            Links = result;
        }
        public void GetEmptyWFInfo(
            [Out] out WFDescInfo WFDescInfo
        )
        {
            WFDescInfo result = null;
            IWFDescInfo native = this.pInterface.GetEmptyWFInfo();
            if (native != null)
            {
                result = new WFDescInfo(native);
            }
            WFDescInfo = result;
        }
        /// <summary>
        /// Every add calls Advise and every remove calls Unadvise, so the shared count stays in
        /// step only when adds and removes are paired; both events use one cookie and one count.
        /// </summary>
        public event Engine.ModuleStateChangeHandler OnModuleStateChange
        {
            add
            {
                // The delegate is combined before Advise, so the handler is already in place when
                // the first callback can arrive.
                this.pModuleStateChangeHandler += value;
                this.Advise(typeof(IEngineEvents), ref this.iCookieIEngineEvents, ref this.iCookieIEngineEventsRefCount, this.pIEngineEventsClass);
            }
            remove
            {
                if (this.pModuleStateChangeHandler != (this.pModuleStateChangeHandler -= value))
                    this.Unadvise(typeof(IEngineEvents), ref this.iCookieIEngineEvents, ref this.iCookieIEngineEventsRefCount);
            }
        }
        public event Engine.HelpHandler OnHelp
        {
            add
            {
                this.pHelpHandler += value;
                this.Advise(typeof(IEngineEvents), ref this.iCookieIEngineEvents, ref this.iCookieIEngineEventsRefCount, this.pIEngineEventsClass);
            }
            remove
            {
                if (this.pHelpHandler != (this.pHelpHandler -= value))
                    this.Unadvise(typeof(IEngineEvents), ref this.iCookieIEngineEvents, ref this.iCookieIEngineEventsRefCount);
            }
        }
        /// <summary>
        /// Locks on this instance so that concurrent subscriptions cannot connect twice. With
        /// cookie 0, it finds the IEngineEvents connection point through IConnectionPointContainer,
        /// advises the sink, and counts one only if the returned cookie is non-zero; otherwise it
        /// only increments. Example: count 0 and cookie 0 connect and give count 1, and a later add
        /// gives 2.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Advise(Type type, ref int iCookie, ref int iRefCount, object pEvents)
        {
            Monitor.Enter(this);
            try
            {
                if (iCookie == 0)
                {
                    IConnectionPointContainer container = (IConnectionPointContainer)this.pInterface;
                    IConnectionPoint connectionPoint;
                    Guid eventsId = type.GUID;
                    container.FindConnectionPoint(ref eventsId, out connectionPoint);
                    connectionPoint.Advise(pEvents, out iCookie);
                    // The connection point is needed only to subscribe, so its wrapper is released
                    // right away; the cookie alone identifies the subscription later.
                    Marshal.ReleaseComObject(connectionPoint);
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
        /// Disconnects only when a cookie exists and the count is exactly 1, then zeroes the
        /// cookie; the count is decremented in every case. Example: count 2 becomes 1 with the
        /// connection kept, and count 1 disconnects and becomes 0.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Unadvise(Type type, ref int iCookie, ref int iRefCount)
        {
            Monitor.Enter(this);
            try
            {
                if (iCookie != 0 && iRefCount == 1)
                {
                    IConnectionPointContainer container = (IConnectionPointContainer)this.pInterface;
                    IConnectionPoint connectionPoint;
                    Guid eventsId = type.GUID;
                    // The connection point is looked up again because Advise did not keep it.
                    container.FindConnectionPoint(ref eventsId, out connectionPoint);
                    connectionPoint.Unadvise(iCookie);
                    Marshal.ReleaseComObject(connectionPoint);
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
        /// true, as passed by Dispose(), releases the interface; false also writes the debug stack
        /// text first. Both paths leave pInterface null.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            if (p)
            {
                if (this.iCookieIEngineEvents != 0)
                {
                    this.iCookieIEngineEventsRefCount = 1;
                    try
                    {
                        this.Unadvise(typeof(IEngineEvents), ref this.iCookieIEngineEvents, ref this.iCookieIEngineEventsRefCount);
                    }
                    catch
                    {
                    }
                }
                this.ReleaseInterface();
                return;
            }
            this.FinalReleaseInterface();
        }
        /// <summary>
        /// After releasing, it suppresses finalization, so a finalizer, if the type has one, does
        /// not repeat the release.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Sink the engine calls through IEngineEvents; it keeps its parent in order to read the
        /// current handler delegates.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class IEngineEventsClass : CEventClass, IEngineEvents
        {
            public Engine pParent;
            public IEngineEventsClass(Engine pparent)
            {
                this.pParent = pparent;
            }
            /// <summary>
            /// Reads the parent's delegate at callback time and calls each handler in turn. An
            /// exception from one handler is discarded, so later handlers still run and nothing
            /// propagates back into the engine's callback.
            /// </summary>
            public virtual void FireModuleStateChange(string Path, string Module, MODULESTATUS Status)
            {
                if (this.pParent.pModuleStateChangeHandler != null)
                {
                    Delegate[] invocationList = this.pParent.pModuleStateChangeHandler.GetInvocationList();
                    for (int i = 0; i < invocationList.Length; i++)
                    {
                        Delegate handler = invocationList[i];
                        if (!(handler == null))
                        {
                            try
                            {
                                ((Engine.ModuleStateChangeHandler)handler)(Path, Module, Status);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Same dispatch for help callbacks; with no subscribers it returns without doing
            /// anything.
            /// </summary>
            public virtual void FireHelp(HELPCALLER HELPCALLER, IntPtr HandleCaller, HELPTYPE HELPTYPE, int HelpItem)
            {
                if (this.pParent.pHelpHandler != null)
                {
                    Delegate[] invocationList = this.pParent.pHelpHandler.GetInvocationList();
                    for (int i = 0; i < invocationList.Length; i++)
                    {
                        Delegate handler = invocationList[i];
                        if (!(handler == null))
                        {
                            try
                            {
                                ((Engine.HelpHandler)handler)(HELPCALLER, HandleCaller, HELPTYPE, HelpItem);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
        }
    }
}
