/*
 * Wraps one COM scanner object so that each public property and method passes straight through to
 * it, and turns its connection-point callbacks into four .NET events. All four events share one
 * connection. The first add accessor to run connects the nested sink object, later adds and
 * removes only move a shared count, and the remove that finds the count at one disconnects. The
 * sink reads the parent's handler fields when the scanner calls back, so handlers added or removed
 * later take effect from the next callback. Dispose releases the COM reference and sets it to
 * null, after which every forwarding member throws NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.ComponentModel;
using System.Threading;

namespace Normenex.JalveRix.CSDK.IproPlus
{
    /// <summary>
    /// This class is a class corresponding to <see cref="IScanner">IScanner</see>, in order to simplify the use of this interface.
    /// </summary>
    public class Scanner:
#pragma warning disable CS1591
        IproPlusClass, IDisposable
#pragma warning restore CS1591
    {

        // Fields

#pragma warning disable CS1591
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIScannerEvents;
        /// <summary>
        /// iCookieIScannerEvents holds the connection-point cookie, with zero meaning not
        /// connected, and the field below counts add accessor calls made while connected. Advise
        /// and Unadvise change both together under a lock on this instance, and all four events use
        /// this one pair.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIScannerEventsRefCount;
        /// <summary>
        /// Single sink created in the constructor and passed to every Advise call. It keeps a
        /// reference back to this wrapper so callbacks can reach the handler fields below.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal IScannerEventsClass pIScannerEventsClass;
        /// <summary>
        /// The wrapped COM object, set to null by Dispose. Advise and Unadvise cast it to
        /// IConnectionPointContainer, so if the object exposes no connection points, adding any
        /// event throws InvalidCastException.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IScanner pInterface;
        /// <summary>
        /// Multicast lists built by the event accessors with += and -=. The sink reads them at
        /// callback time, and a null field means nothing is invoked for that callback.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal ScanInitFinishedHandler pScanInitFinishedHandler;
        /// <summary>
        /// Read by FireScanFinished, which passes each handler the same ErrorCode the scanner sent.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ScanFinishedHandler pScanFinishedHandler;
        /// <summary>
        /// Read by FireScanContinue. Its handlers share one Continue variable, so the last handler
        /// to assign it decides the value the scanner gets back.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal ScanContinueHandler pScanContinueHandler;
        /// <summary>
        /// Read by FireScanProgress. Percent goes unchanged to each handler, and Continue is shared
        /// among handlers in the same way as for the continue event.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal ScanProgressHandler pScanProgressHandler;
#pragma warning restore CS1591

        #region Delegates
        /// <summary>This is the delegate of the event <see cref="OnScanInitFinished">OnScanInitFinished</see>.</summary>
        /// <param name="Scanner"><para>The parameter is a instance of <see cref="Scanner">Scanner</see></para></param>
        /// <param name="ErrorCode"><para>The parameter is a value of type <see cref="Int32">Integer</see></para></param>
        public delegate void ScanInitFinishedHandler(Scanner Scanner, int ErrorCode);

        /// <summary>This is the delegate of the event <see cref="OnScanFinished">OnScanFinished</see>.</summary>
        /// <param name="Scanner"><para>The parameter is a instance of <see cref="Scanner">Scanner</see></para></param>
        /// <param name="ErrorCode"><para>The parameter is a value of type <see cref="Int32">Integer</see></para></param>
        public delegate void ScanFinishedHandler(Scanner Scanner, int ErrorCode);

        /// <summary>This is the delegate of the event <see cref="OnScanContinue">OnScanContinue</see>.</summary>
        /// <param name="Scanner"><para>The parameter is a instance of <see cref="Scanner">Scanner</see></para></param>
        /// <param name="Continue"><para>The parameter is a value of type <see cref="Boolean">Boolean</see></para></param>
        public delegate void ScanContinueHandler(Scanner Scanner, ref bool Continue);

        /// <summary>This is the delegate of the event <see cref="OnScanProgress">OnScanProgress</see>.</summary>
        /// <param name="Scanner"><para>The parameter is a instance of <see cref="Scanner">Scanner</see></para></param>
        /// <param name="Percent"><para>The parameter is a value of type <see cref="Int32">Integer</see></para></param>
        /// <param name="Continue"><para>The parameter is a value of type <see cref="Boolean">Boolean</see></para></param>
        public delegate void ScanProgressHandler(Scanner Scanner, int Percent, ref bool Continue);
        #endregion

        /// <summary>
        /// Gets the underlying interface of the object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            get
            {
                // Hands out the same reference every member forwards to, typed as object. It is
                // null once Dispose has run.
                return this.pInterface;
            }
        }

        /// <summary>
        /// Dispose later releases the reference given here, so the caller hands it over to this
        /// wrapper. The cast throws InvalidCastException if p does not implement IScanner. A null p
        /// passes the cast and leaves every forwarding member to throw on first use.
        /// </summary>
        internal Scanner(object p)
        {
            // Starts null. DestroyDebug writes it to debug output only when something has set it
            // by then.
            this.strStack = null;
            this.pInterface = (IScanner)p;
            CDebugObjects.Debug(this);
            // Zero cookie and zero count mean not connected and nothing counted, so the first
            // event add will look up the connection point.
            this.iCookieIScannerEvents = 0;
            this.iCookieIScannerEventsRefCount = 0;
            // With all four fields null, a callback reaching the sink invokes nothing and only
            // runs its Release step.
            this.pScanInitFinishedHandler = null;
            this.pScanFinishedHandler = null;
            this.pScanContinueHandler = null;
            this.pScanProgressHandler = null;
            // Created once per wrapper, before any event can be added. Every Advise call therefore
            // passes this same sink, and all callbacks for this wrapper land in one object.
            this.pIScannerEventsClass = new IScannerEventsClass(this);
        }

        /// <summary>
        /// Release path used by Dispose(true). Any exception from ReleaseComObject is swallowed and
        /// pInterface is set to null in every case, so a second call finds null and releases
        /// nothing.
        /// </summary>
        private void DestroyRelease()
        {
            try { if (this.pInterface != null) { Marshal.ReleaseComObject(this.pInterface); } }
            catch { }
            this.pInterface = null;
        }

        /// <summary>
        /// Path used by Dispose(false). It writes strStack to the debug listeners when set, then
        /// releases and clears the reference exactly as DestroyRelease does.
        /// </summary>
        private void DestroyDebug()
        {
            if (this.strStack != null)
            {
                Debug.Write(this.strStack);
            }
            try { if (this.pInterface != null) { Marshal.ReleaseComObject(this.pInterface); } }
            catch { }
            this.pInterface = null;
        }

        /// <summary>
        /// Gets name of the object.
        /// </summary>
        [DebuggerHidden()]
        public string Name
        {
            get
            {
                // Queried from the COM object on every access; the wrapper caches none of these
                // values, so repeated reads can differ if the driver's state changes.
                return this.pInterface.Name;
            }
        }

        /// <summary>
        /// Gets version of the object.
        /// </summary>
        [DebuggerHidden()]
        public string Version
        {
            get
            {
                return this.pInterface.Version;
            }
        }

        /// <summary>
        /// Gets initialized state of the object. The scanner is initialized when this property returns TRUE.
        /// </summary>
        [DebuggerHidden()]
        public bool Initialized
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Read live each time rather than stored. It can be checked before setting options
                // or scanning instead of relying on an earlier Init call.
                return this.pInterface.Initialized;
            }
        }

        /// <summary>
        /// Gets scanning state of the object. The scanner is scanning when this property returns TRUE.
        /// </summary>
        [DebuggerHidden()]
        public bool Scanning
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Also read live. The wrapper tracks no scan state of its own, so this property is
                // the only view of it from this class.
                return this.pInterface.Scanning;
            }
        }

        /// <summary>
        /// Gets user interface mode supported by the object.
        /// </summary>
        [DebuggerHidden()]
        public RSDST AvailableUIModes
        {
            get
            {
                // Capability query paired with GetUIMode and SetUIMode further down, which read
                // and write the mode itself.
                return this.pInterface.AvailableUIModes;
            }
        }

        /// <summary>
        /// Gets paper sources supported by the object.
        /// </summary>
        [DebuggerHidden()]
        public RSDPS AvailablePaperSources
        {
            get
            {
                // Capability query for the PaperSource property below. The wrapper does not check
                // the setter's value against this set.
                return this.pInterface.AvailablePaperSources;
            }
        }

        /// <summary>
        /// Gets or sets the paper source used by the object.
        /// </summary>
        [DebuggerHidden()]
        public RSDPS PaperSource
        {
            get
            {
                return this.pInterface.PaperSource;
            }
            set
            {
                // Passed straight to the COM object without validation, so any rejection of an
                // unsupported source can only come from that call.
                this.pInterface.PaperSource = value;
            }
        }

        /// <summary>
        /// Gets ADF modes supported by the object.
        /// </summary>
        [DebuggerHidden()]
        public RSDPS AvailableADFModes
        {
            get
            {
                // Typed RSDPS like the paper source members, so the type alone does not tell
                // feeder modes apart from paper sources.
                return this.pInterface.AvailableADFModes;
            }
        }

        /// <summary>
        /// Gets or sets the ADF mode used by the object.
        /// </summary>
        [DebuggerHidden()]
        public RSDPS ADFMode
        {
            get
            {
                return this.pInterface.ADFMode;
            }
            set
            {
                // Forwarded unchecked, as with PaperSource; read AvailableADFModes first to choose
                // a value the driver reports.
                this.pInterface.ADFMode = value;
            }
        }

        /// <summary>
        /// Gets duplex modes supported by the object.
        /// </summary>
        [DebuggerHidden()]
        public RSDDX AvailableDuplexModes
        {
            get
            {
                // Capability query for DuplexMode. The setter below is not compared against it in
                // the wrapper.
                return this.pInterface.AvailableDuplexModes;
            }
        }

        /// <summary>
        /// Gets or sets the duplex mode used by the object.
        /// </summary>
        [DebuggerHidden()]
        public RSDDX DuplexMode
        {
            get
            {
                return this.pInterface.DuplexMode;
            }
            set
            {
                this.pInterface.DuplexMode = value;
            }
        }

        /// <summary>
        /// Gets resolutions supported by the object.
        /// </summary>
        [DebuggerHidden()]
        public RSDRS AvailableResolutions
        {
            get
            {
                // Returned as RSDRS while Resolution below is a plain int, so turning the reported
                // set into a concrete value is left to the caller.
                return this.pInterface.AvailableResolutions;
            }
        }

        /// <summary>
        /// Gets or sets the resolution used by the object.
        /// </summary>
        [DebuggerHidden()]
        public int Resolution
        {
            get
            {
                return this.pInterface.Resolution;
            }
            set
            {
                // Sent as given. The wrapper does not round it to a supported resolution or
                // range-check it.
                this.pInterface.Resolution = value;
            }
        }

        /// <summary>
        /// Gets orientations supported by the object.
        /// </summary>
        [DebuggerHidden()]
        public RSDOR AvailableOrientations
        {
            get
            {
                // Capability query for Orientation, typed RSDOR like the property it describes.
                return this.pInterface.AvailableOrientations;
            }
        }

        /// <summary>
        /// Gets or sets the orientation used by the object.
        /// </summary>
        [DebuggerHidden()]
        public RSDOR Orientation
        {
            get
            {
                return this.pInterface.Orientation;
            }
            set
            {
                // Forwarded unchecked, like the other mode setters in this class.
                this.pInterface.Orientation = value;
            }
        }

        /// <summary>
        /// Gets TRUE when scanner has ability to set automatically brightness and contrast when scanning.
        /// </summary>
        [DebuggerHidden()]
        public bool AvailableAutoBrightness
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Reports a capability only. Nothing in this class switches automatic brightness
                // on or off.
                return this.pInterface.AvailableAutoBrightness;
            }
        }

        /// <summary>
        /// Gets the maximum value of brightness supported by the object.
        /// </summary>
        [DebuggerHidden()]
        public int BrightnessMax
        {
            get
            {
                // BrightnessMax and BrightnessDefault read device limits. The wrapper never clamps
                // SetBrightness against them.
                return this.pInterface.BrightnessMax;
            }
        }

        /// <summary>
        /// Gets the default value of brightness supported by the object.
        /// </summary>
        [DebuggerHidden()]
        public int BrightnessDefault
        {
            get
            {
                return this.pInterface.BrightnessDefault;
            }
        }

        /// <summary>
        /// Gets brightness in percent or specific value dedicated to the object.
        /// </summary>
        /// <param name="Percent"><para>The parameter is a value of type <see cref="Boolean">Boolean</see>.</para><para>Parameter <c>Percent</c>.</para></param>
        /// <returns><para>The return value is a value of type <see cref="Int32">Integer</see>.</para></returns>
        [DebuggerHidden()]
        public int GetBrightness([Optional, MarshalAs(UnmanagedType.U1), DefaultParameterValue(false), In] bool Percent)
        {
            // Percent defaults to false when omitted, so GetBrightness() with no argument asks for
            // the non-percent form.
            return this.pInterface.GetBrightness(Percent);
        }

        /// <summary>
        /// Sets brightness in percent or specific value dedicterminted in parameter Brightness.
        /// </summary>
        /// <param name="Percent"><para>The parameter is a value of type <see cref="Boolean">Boolean</see>.</para><para>Parameter <c>Percent</c>.</para></param>
        /// <param name="Brightness"><para>The parameter is a value of type <see cref="Int32">Integer</see>.</para><para>Parameter <c>Brightness</c>.</para></param>
        [DebuggerHidden()]
        public void SetBrightness([MarshalAs(UnmanagedType.U1), In] bool Percent, [In] int Brightness)
        {
            // Unlike GetBrightness, Percent has no default here. The value goes through unclamped,
            // so Brightness above BrightnessMax reaches the driver as is.
            this.pInterface.SetBrightness(Percent, Brightness);
        }

        /// <summary>
        /// Gets the maximum value of contrast supported by the object.
        /// </summary>
        [DebuggerHidden()]
        public int ContrastMax
        {
            get
            {
                // ContrastMax and ContrastDefault read device limits in the same way as the
                // brightness pair, and SetContrast is not clamped against them.
                return this.pInterface.ContrastMax;
            }
        }

        /// <summary>
        /// Gets the default value of contrast supported by the object.
        /// </summary>
        [DebuggerHidden()]
        public int ContrastDefault
        {
            get
            {
                return this.pInterface.ContrastDefault;
            }
        }

        /// <summary>
        /// Gets contrast in percent or specific value dedicated to the object.
        /// </summary>
        /// <param name="Percent"><para>The parameter is a value of type <see cref="Boolean">Boolean</see>.</para><para>Parameter <c>Percent</c>.</para></param>
        /// <returns><para>The return value is a value of type <see cref="Int32">Integer</see>.</para></returns>
        [DebuggerHidden()]
        public int GetContrast([Optional, MarshalAs(UnmanagedType.U1), DefaultParameterValue(false), In] bool Percent)
        {
            // Percent defaults to false when omitted, as in GetBrightness.
            return this.pInterface.GetContrast(Percent);
        }

        /// <summary>
        /// Sets contrast in percent or specific value dedicterminted in parameter Contrast.
        /// </summary>
        /// <param name="Percent"><para>The parameter is a value of type <see cref="Boolean">Boolean</see>.</para><para>Parameter <c>Percent</c>.</para></param>
        /// <param name="Contrast"><para>The parameter is a value of type <see cref="Int32">Integer</see>.</para><para>Parameter <c>Contrast</c>.</para></param>
        [DebuggerHidden()]
        public void SetContrast([MarshalAs(UnmanagedType.U1), In] bool Percent, [In] int Contrast)
        {
            // Both arguments are forwarded unchanged; no range check against ContrastMax happens
            // here.
            this.pInterface.SetContrast(Percent, Contrast);
        }

        /// <summary>
        /// Gets color modes supported by the object.
        /// </summary>
        [DebuggerHidden()]
        public RSDII AvailableColorModes
        {
            get
            {
                // Capability query for ColorMode. The RSDII values it reports are not compared
                // against the setter.
                return this.pInterface.AvailableColorModes;
            }
        }

        /// <summary>
        /// Gets or sets the color mode used by the object.
        /// </summary>
        [DebuggerHidden()]
        public RSDII ColorMode
        {
            get
            {
                return this.pInterface.ColorMode;
            }
            set
            {
                // Forwarded unchecked to the COM object.
                this.pInterface.ColorMode = value;
            }
        }

        /// <summary>
        /// Gets color dropout settings supported by the object.
        /// </summary>
        [DebuggerHidden()]
        public RSDLC AvailableDropouts
        {
            get
            {
                // Capability query for the Dropout property, of the same RSDLC type.
                return this.pInterface.AvailableDropouts;
            }
        }

        /// <summary>
        /// Gets or sets the color dropout used by the object.
        /// </summary>
        [DebuggerHidden()]
        public RSDLC Dropout
        {
            get
            {
                return this.pInterface.Dropout;
            }
            set
            {
                // Forwarded unchecked, like the other setters.
                this.pInterface.Dropout = value;
            }
        }

        /// <summary>
        /// Gets ADF status of the object.
        /// </summary>
        [DebuggerHidden()]
        public RSDAS ADFStatus
        {
            get
            {
                // Status is read fresh on each access, so it can be polled, for example before
                // PreloadADF or ScanPages.
                return this.pInterface.ADFStatus;
            }
        }

        /// <summary>
        /// Gets OCR engine related to the object.
        /// </summary>
        /// <param name="Engine"><para>The parameter is an instance of <see cref="Engine">Engine</see></para><para>Parameter <c>Engine</c> returns an instance of <see cref="Engine">Engine</see></para></param>
        [DebuggerHidden()]
        public void GetEngine(out Engine Engine)
        {
            // Each call builds a new Engine wrapper around the returned interface, so two calls
            // give two distinct wrapper objects.
            Engine p;
            IEngine x = this.pInterface.Engine;
            // A null engine from COM gives a null out value instead of a wrapper around null.
            if (x != null) { p = new Engine(x); } else { p = null; }
            Engine = p;
        }

        /// <summary>
        /// Initializes the object.
        /// </summary>
        /// <param name="FileName"><para>The parameter is a value of type <see cref="String">String</see>, this parameter is optional (default is <c>""</c>) .</para><para>Parameter <c>FileName</c>.</para></param>
        /// <param name="Asynchronously"><para>The parameter is a value of type <see cref="Boolean">Boolean</see>.</para><para>Parameter <c>Asynchronously</c>.</para></param>
        [DebuggerHidden()]
        public void Init([MarshalAs(UnmanagedType.U1), In] bool Asynchronously, [Optional, DefaultParameterValue(""), In] string FileName)
        {
            // FileName defaults to an empty string when omitted and is passed through as is. Event
            // handlers already added are connected by the time this runs, because the connection
            // is made in the add accessors rather than here. Attach OnScanInitFinished before
            // calling if that callback is needed.
            this.pInterface.Init(Asynchronously, FileName);
        }

        /// <summary>
        /// Restores default settings of the object.
        /// </summary>
        [DebuggerHidden()]
        public void SetDefaults()
        {
            // Forwarded with no arguments; the wrapper holds no settings of its own to reset.
            this.pInterface.SetDefaults();
        }

        /// <summary>
        /// Saves the object settings to an INI file.
        /// </summary>
        /// <param name="FileName"><para>The parameter is a value of type <see cref="String">String</see>.</para><para>Parameter <c>FileName</c>.</para></param>
        [DebuggerHidden()]
        public void SaveSettings([In] string FileName)
        {
            // The file name is forwarded unchanged; the wrapper neither checks nor creates the
            // path.
            this.pInterface.SaveSettings(FileName);
        }

        /// <summary>
        /// Loads the object settings from an INI file.
        /// </summary>
        /// <param name="FileName"><para>The parameter is a value of type <see cref="String">String</see>.</para><para>Parameter <c>FileName</c>.</para></param>
        [DebuggerHidden()]
        public void LoadSettings([In] string FileName)
        {
            // Forwarded unchanged; this wrapper does not re-read any property afterwards, since it
            // caches none.
            this.pInterface.LoadSettings(FileName);
        }

        /// <summary>
        /// Reset the driver.
        /// </summary>
        [DebuggerHidden()]
        public void ResetScanner()
        {
            // Forwarded directly; the event connection and handler fields are untouched by it.
            this.pInterface.ResetScanner();
        }

        /// <summary>
        /// Reserves the object.
        /// </summary>
        [DebuggerHidden()]
        public void ReserveScanner()
        {
            // Forwarded directly; the wrapper keeps no record that a reservation exists.
            this.pInterface.ReserveScanner();
        }

        /// <summary>
        /// Releases the object.
        /// </summary>
        [DebuggerHidden()]
        public void ReleaseScanner()
        {
            // Counterpart of ReserveScanner. Because no reservation state is kept here, pairing
            // the two calls is up to the caller.
            this.pInterface.ReleaseScanner();
        }

        /// <summary>
        /// Gets current user interface mode.
        /// </summary>
        /// <param name="Keep"><para>The parameter is a value of type <see cref="Boolean">Boolean</see>.</para><para>Parameter <c>Keep</c> returns an instance of <see cref="Boolean">Boolean</see></para></param>
        /// <returns><para>The return value is a value of type <see cref="enum RSDST">RSDST</see>.</para></returns>
        [DebuggerHidden()]
        public RSDST GetUIMode(out bool Keep)
        {
            // Keep is an out value filled by the COM call together with the returned mode.
            return this.pInterface.GetUIMode(out Keep);
        }

        /// <summary>
        /// Sets current user interface mode.
        /// </summary>
        /// <param name="Keep"><para>The parameter is a value of type <see cref="Boolean">Boolean</see>, this parameter is optional (default is <c>False</c>) .</para><para>Parameter <c>Keep</c>.</para></param>
        /// <param name="UIMode"><para>The parameter is a value of type <see cref="enum RSDST">RSDST</see>.</para><para>Parameter <c>UIMode</c>.</para></param>
        [DebuggerHidden()]
        public void SetUIMode([In] RSDST UIMode, [Optional, MarshalAs(UnmanagedType.U1), DefaultParameterValue(false), In] bool Keep)
        {
            // Keep defaults to false when omitted; UIMode is not checked against AvailableUIModes.
            this.pInterface.SetUIMode(UIMode, Keep);
        }

        /// <summary>
        /// Gets anticipated size of the bigest document (scanner area) supported by the object. The values are 
        /// expressed in millimeters.
        /// </summary>
        /// <param name="Height"><para>The parameter is a value of type <see cref="Int32">Integer</see>.</para><para>Parameter <c>Height</c> returns a value of type <see cref="Int32">Integer</see></para></param>
        /// <param name="Width"><para>The parameter is a value of type <see cref="Int32">Integer</see>.</para><para>Parameter <c>Width</c> returns a value of type <see cref="Int32">Integer</see></para></param>
        [DebuggerHidden()]
        public void GetScannerSize(out int Width, out int Height)
        {
            // Both out values come straight from the COM call with no unit conversion; the three
            // size methods below follow the same pattern.
            this.pInterface.GetScannerSize(out Width, out Height);
        }

        /// <summary>
        /// Gets size of the flatbed (platen) of the object. The values are 
        /// expressed in millimeters.
        /// </summary>
        /// <param name="Height"><para>The parameter is a value of type <see cref="Int32">Integer</see>.</para><para>Parameter <c>Height</c> returns a value of type <see cref="Int32">Integer</see></para></param>
        /// <param name="Width"><para>The parameter is a value of type <see cref="Int32">Integer</see>.</para><para>Parameter <c>Width</c> returns a value of type <see cref="Int32">Integer</see></para></param>
        [DebuggerHidden()]
        public void GetFlatbedSize(out int Width, out int Height)
        {
            this.pInterface.GetFlatbedSize(out Width, out Height);
        }

        /// <summary>
        /// Gets size of the ADF of the object. The values are 
        /// expressed in millimeters.
        /// </summary>
        /// <param name="Height"><para>The parameter is a value of type <see cref="Int32">Integer</see>.</para><para>Parameter <c>Height</c> returns a value of type <see cref="Int32">Integer</see></para></param>
        /// <param name="Width"><para>The parameter is a value of type <see cref="Int32">Integer</see>.</para><para>Parameter <c>Width</c> returns a value of type <see cref="Int32">Integer</see></para></param>
        [DebuggerHidden()]
        public void GetADFSize(out int Width, out int Height)
        {
            this.pInterface.GetADFSize(out Width, out Height);
        }

        /// <summary>
        /// Gets size of the transparent unit or feeder.  The values are 
        /// expressed in millimeters.
        /// </summary>
        /// <param name="Height"><para>The parameter is a value of type <see cref="Int32">Integer</see>.</para><para>Parameter <c>Height</c> returns a value of type <see cref="Int32">Integer</see></para></param>
        /// <param name="Width"><para>The parameter is a value of type <see cref="Int32">Integer</see>.</para><para>Parameter <c>Width</c> returns a value of type <see cref="Int32">Integer</see></para></param>
        [DebuggerHidden()]
        public void GetTransparencySize(out int Width, out int Height)
        {
            this.pInterface.GetTransparencySize(out Width, out Height);
        }

        /// <summary>
        /// Determines if the specified paper format is supported by the object in specified orientation and paper source.
        /// </summary>
        /// <param name="PaperSize"><para>The parameter is a value of type <see cref="enum RSDPP">RSDPP</see>.</para><para>Parameter <c>PaperSize</c>.</para></param>
        /// <param name="Portrait"><para>The parameter is a value of type <see cref="Boolean">Boolean</see>.</para><para>Parameter <c>Portrait</c>.</para></param>
        /// <param name="PaperSource"><para>The parameter is a value of type <see cref="enum RSDPS">RSDPS</see>.</para><para>Parameter <c>PaperSource</c>.</para></param>
        /// <returns><para>The return value is a value of type <see cref="Boolean">Boolean</see>.</para></returns>
        [DebuggerHidden()]
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsPaperSizeSupported([In] RSDPP PaperSize, [MarshalAs(UnmanagedType.U1), In] bool Portrait, [In] RSDPS PaperSource)
        {
            // PaperSource here is a parameter independent of the PaperSource property, so a size
            // can be tested for a source other than the current one.
            return this.pInterface.IsPaperSizeSupported(PaperSize, Portrait, PaperSource);
        }

        /// <summary>
        /// Sets scan area (paper size + margins) by width and height.
        /// </summary>
        /// <param name="Height"><para>The parameter is a value of type <see cref="Int32">Integer</see>.</para><para>Parameter <c>Height</c>.</para></param>
        /// <param name="Width"><para>The parameter is a value of type <see cref="Int32">Integer</see>.</para><para>Parameter <c>Width</c>.</para></param>
        [DebuggerHidden()]
        public void SetPaperSize([In] int Width, [In] int Height)
        {
            // Sets only width and height, while SetScanArea also takes the origin. Neither method
            // checks PaperSizeAdjustable or MarginsAdjustable first.
            this.pInterface.SetPaperSize(Width, Height);
        }

        /// <summary>
        /// Gets paper size restricted by current scan area (paper size + margins).
        /// </summary>
        /// <param name="Height"><para>The parameter is a value of type <see cref="Int32">Integer</see>.</para><para>Parameter <c>Height</c> returns a value of type <see cref="Int32">Integer</see></para></param>
        /// <param name="Width"><para>The parameter is a value of type <see cref="Int32">Integer</see>.</para><para>Parameter <c>Width</c> returns a value of type <see cref="Int32">Integer</see></para></param>
        [DebuggerHidden()]
        public void GetPaperSize(out int Width, out int Height)
        {
            // Out values are filled by the COM call in Width, Height order.
            this.pInterface.GetPaperSize(out Width, out Height);
        }

        /// <summary>
        /// Sets scan area (paper size + margins) by origin and width and height.
        /// </summary>
        /// <param name="left"><para>The parameter is a value of type <see cref="Int32">Integer</see>.</para><para>Parameter <c>left</c>.</para></param>
        /// <param name="top"><para>The parameter is a value of type <see cref="Int32">Integer</see>.</para><para>Parameter <c>top</c>.</para></param>
        /// <param name="Width"><para>The parameter is a value of type <see cref="Int32">Integer</see>.</para><para>Parameter <c>Width</c>.</para></param>
        /// <param name="Height"><para>The parameter is a value of type <see cref="Int32">Integer</see>.</para><para>Parameter <c>Height</c>.</para></param>
        [DebuggerHidden()]
        public void SetScanArea([In] int left, [In] int top, [In] int Width, [In] int Height)
        {
            // Argument order left, top, Width, Height matches GetScanArea, so the four values read
            // from GetScanArea can be passed straight back here to restore an area.
            this.pInterface.SetScanArea(left, top, Width, Height);
        }

        /// <summary>
        /// Gets scan area (paper size + margins).
        /// </summary>
        /// <param name="Height"><para>The parameter is a value of type <see cref="Int32">Integer</see>.</para><para>Parameter <c>Height</c> returns a value of type <see cref="Int32">Integer</see></para></param>
        /// <param name="Width"><para>The parameter is a value of type <see cref="Int32">Integer</see>.</para><para>Parameter <c>Width</c> returns a value of type <see cref="Int32">Integer</see></para></param>
        /// <param name="top"><para>The parameter is a value of type <see cref="Int32">Integer</see>.</para><para>Parameter <c>top</c> returns a value of type <see cref="Int32">Integer</see></para></param>
        /// <param name="left"><para>The parameter is a value of type <see cref="Int32">Integer</see>.</para><para>Parameter <c>left</c> returns a value of type <see cref="Int32">Integer</see></para></param>
        [DebuggerHidden()]
        public void GetScanArea(out int left, out int top, out int Width, out int Height)
        {
            // Fills all four out values from one COM call.
            this.pInterface.GetScanArea(out left, out top, out Width, out Height);
        }

        /// <summary>
        /// Preloads document feeder or automatic document feeder(ADF) of the object. All Pages in the feeder will be load into scanner.
        /// </summary>
        [DebuggerHidden()]
        public void PreloadADF()
        {
            // Forwarded with no arguments; ADFStatus can be read afterwards to see the feeder
            // state.
            this.pInterface.PreloadADF();
        }

        /// <summary>
        /// Unloads document feeder or automatic document feeder(ADF) of the object. All Pages in the feeder will be eject out of scanner.
        /// </summary>
        [DebuggerHidden()]
        public void UnloadADF()
        {
            // Forwarded directly, as PreloadADF is.
            this.pInterface.UnloadADF();
        }

        /// <summary>
        /// Reloads document feeder or automatic document feeder(ADF) of the object. All Pages in the feeder will be eject out of scanner and load again into scanner.
        /// </summary>
        [DebuggerHidden()]
        public void ReloadADF()
        {
            // Forwarded directly; the wrapper does not call UnloadADF and PreloadADF itself.
            this.pInterface.ReloadADF();
        }

        /// <summary>
        /// Begins the scannning process. The scanned page is either appended to the specified file or saved as a new file in the specified file format. 
        /// </summary>
        /// <param name="FileName"><para>The parameter is a value of type <see cref="String">String</see>.</para><para>Parameter <c>FileName</c>.</para></param>
        /// <param name="Format"><para>The parameter is a value of type <see cref="enum IMF_FORMAT">IMF_FORMAT</see>.</para><para>Parameter <c>Format</c>.</para></param>
        /// <param name="Append"><para>The parameter is a value of type <see cref="Boolean">Boolean</see>, this parameter is optional (default is <c>False</c>) .</para><para>Parameter <c>Append</c>.</para></param>
        /// <param name="Asynchronously"><para>The parameter is a value of type <see cref="Boolean">Boolean</see>.</para><para>Parameter <c>Asynchronously</c>.</para></param>
        [DebuggerHidden()]
        public void ScanPages([In] string FileName, [In] IMF_FORMAT Format, [MarshalAs(UnmanagedType.U1), In] bool Asynchronously, [Optional, MarshalAs(UnmanagedType.U1), DefaultParameterValue(false), In] bool Append)
        {
            // Arguments reach the COM object in the order FileName, Format, Asynchronously,
            // Append, and Append defaults to false when omitted. Scan events reach only handlers
            // already added, because the sink is connected only while at least one add is counted.
            this.pInterface.ScanPages(FileName, Format, Asynchronously, Append);
        }

        /// <summary>
        /// Gets TRUE if paper size of the object is adjustable.
        /// </summary>
        [DebuggerHidden()]
        public bool PaperSizeAdjustable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Capability flag; SetPaperSize does not consult it.
                return this.pInterface.PaperSizeAdjustable;
            }
        }

        /// <summary>
        /// Gets TRUE if margins of the object is adjustable.
        /// </summary>
        [DebuggerHidden()]
        public bool MarginsAdjustable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Capability flag; SetScanArea does not consult it.
                return this.pInterface.MarginsAdjustable;
            }
        }

        /// <summary>
        /// Gets standard paper size of the object. The values are expressed in millimeters.
        /// </summary>
        /// <param name="PaperSize"><para>The parameter is a value of type <see cref="enum RSDPP">RSDPP</see>.</para><para>Parameter <c>PaperSize</c>.</para></param>
        /// <param name="Height"><para>The parameter is a value of type <see cref="Int32">Integer</see>.</para><para>Parameter <c>Height</c> returns a value of type <see cref="Int32">Integer</see></para></param>
        /// <param name="Width"><para>The parameter is a value of type <see cref="Int32">Integer</see>.</para><para>Parameter <c>Width</c> returns a value of type <see cref="Int32">Integer</see></para></param>
        [DebuggerHidden()]
        public void GetStandardPaperSize([In] RSDPP PaperSize, out int Width, out int Height)
        {
            // Looks up a size for a paper constant without changing the scan area. The returned
            // width and height can then be given to SetPaperSize.
            this.pInterface.GetStandardPaperSize(PaperSize, out Width, out Height);
        }

        /// <summary>
        /// Gets object's clone.
        /// </summary>
        /// <param name="Scanner"><para>The parameter is an instance of <see cref="Scanner">Scanner</see></para><para>Parameter <c>Scanner</c> returns an instance of <see cref="Scanner">Scanner</see></para></param>
        /// <param name="SettingManager"><para>The parameter is an instance of <see cref="SettingManager">SettingManager</see>.</para><para>Parameter <c>SettingManager</c>.</para></param>
        [DebuggerHidden()]
        public void CloneAt([In] SettingManager SettingManager, out Scanner Scanner)
        {
            Scanner p;
            // A null SettingManager is sent to COM as null; otherwise its pInterface field is read
            // directly.
            IScanner x = this.pInterface.CloneAt((SettingManager != null) ? SettingManager.pInterface : null);
            // The clone gets a fresh Scanner wrapper with its own sink, zero cookie and empty
            // handler fields. Events added on this wrapper therefore do not reach the clone, and
            // the clone needs its own Dispose.
            if (x != null) { p = new Scanner(x); } else { p = null; }
            Scanner = p;
        }

        /// <summary>
        /// Copies current object settings to the specified one.
        /// </summary>
        /// <param name="SettingManager"><para>The parameter is an instance of <see cref="SettingManager">SettingManager</see>.</para><para>Parameter <c>SettingManager</c>.</para></param>
        [DebuggerHidden()]
        public void CopyTo([In] SettingManager SettingManager)
        {
            // Like CloneAt, a null manager becomes a null COM argument.
            this.pInterface.CopyTo((SettingManager != null) ? SettingManager.pInterface : null);
        }

        /// <summary>
        /// Copies specified object settings in current object.
        /// </summary>
        /// <param name="SettingManager"><para>The parameter is an instance of <see cref="SettingManager">SettingManager</see>.</para><para>Parameter <c>SettingManager</c>.</para></param>
        [DebuggerHidden()]
        public void CopyFrom([In] SettingManager SettingManager)
        {
            // Same null handling as CopyTo; settings flow from the manager into this scanner.
            this.pInterface.CopyFrom((SettingManager != null) ? SettingManager.pInterface : null);
        }

        /// <summary>
        /// Calling this method will mark this scanner as 'Selected' in Drivers dialog.
        /// </summary>
        [DebuggerHidden()]
        public void Select()
        {
            // Forwarded directly; Selected below reads the resulting flag back from COM.
            this.pInterface.Select();
        }

        /// <summary>
        /// Returns TRUE, if the scanner is selected currently.
        /// </summary>
        [DebuggerHidden()]
        public bool Selected
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.Selected;
            }
        }

        /// <summary>
        /// Gets papers supported by the object.
        /// </summary>
        /// <param name="PaperSource"><para>The parameter is a value of type <see cref="enum RSDPS">RSDPS</see>.</para><para>Parameter <c>PaperSource</c>.</para></param>
        /// <returns><para>The return value is an array of <see cref="RSDSUPPORTEDPAPER">RSDSUPPORTEDPAPER</see>.</para></returns>
        [DebuggerHidden()]
        public RSDSUPPORTEDPAPER[] SupportedPapers([In] RSDPS PaperSource)
        {
            // The array is returned as the interop call produced it; the wrapper neither copies
            // nor filters it.
            return this.pInterface.SupportedPapers(PaperSource);
        }

        /// <summary>
        /// Calling this method will mark this scanner as 'not selected' in Drivers dialog.
        /// </summary>
        [DebuggerHidden()]
        public void Unselect()
        {
            // Counterpart of Select, forwarded directly.
            this.pInterface.Unselect();
        }

        /// <summary>
        /// Occurs when initialization completes.
        /// </summary>
        public event ScanInitFinishedHandler OnScanInitFinished
        {
            // The handler is combined before Advise runs, so a callback arriving just after the
            // connection is made already finds it.
            [DebuggerHidden()]
            add
            {
                this.pScanInitFinishedHandler += value;
                Advise(typeof(IScannerEvents), ref this.iCookieIScannerEvents, ref this.iCookieIScannerEventsRefCount, this.pIScannerEventsClass);
            }
            // The handler is removed first, then the shared count drops. Unadvise disconnects only
            // when the count is exactly one, so the last counted remove across all four events
            // ends callbacks.
            [DebuggerHidden()]
            remove
            {
                if (this.pScanInitFinishedHandler != (this.pScanInitFinishedHandler -= value))
                    Unadvise(typeof(IScannerEvents), ref this.iCookieIScannerEvents, ref this.iCookieIScannerEventsRefCount);
            }
        }

        /// <summary>
        /// Occurs when scanning completes.
        /// </summary>
        public event ScanFinishedHandler OnScanFinished
        {
            // Shares the cookie and count with the other three events, so adding only this event
            // connects the sink for all of them.
            [DebuggerHidden()]
            add
            {
                this.pScanFinishedHandler += value;
                Advise(typeof(IScannerEvents), ref this.iCookieIScannerEvents, ref this.iCookieIScannerEventsRefCount, this.pIScannerEventsClass);
            }
            // Counts against the same shared total as the other events' removes.
            [DebuggerHidden()]
            remove
            {
                if (this.pScanFinishedHandler != (this.pScanFinishedHandler -= value))
                    Unadvise(typeof(IScannerEvents), ref this.iCookieIScannerEvents, ref this.iCookieIScannerEventsRefCount);
            }
        }

        /// <summary>
        /// Occurs to ask whether scanning should continue.
        /// </summary>
        public event ScanContinueHandler OnScanContinue
        {
            // Same add pattern: combine the handler, then connect or raise the shared count.
            [DebuggerHidden()]
            add
            {
                this.pScanContinueHandler += value;
                Advise(typeof(IScannerEvents), ref this.iCookieIScannerEvents, ref this.iCookieIScannerEventsRefCount, this.pIScannerEventsClass);
            }
            // Same remove pattern, lowering the shared count.
            [DebuggerHidden()]
            remove
            {
                if (this.pScanContinueHandler != (this.pScanContinueHandler -= value))
                    Unadvise(typeof(IScannerEvents), ref this.iCookieIScannerEvents, ref this.iCookieIScannerEventsRefCount);
            }
        }

        /// <summary>
        /// Is called while the object is scanning or scanned pages or image buffers are read from the feeder.
        /// </summary>
        public event ScanProgressHandler OnScanProgress
        {
            // Same add pattern as the other three events.
            [DebuggerHidden()]
            add
            {
                this.pScanProgressHandler += value;
                Advise(typeof(IScannerEvents), ref this.iCookieIScannerEvents, ref this.iCookieIScannerEventsRefCount, this.pIScannerEventsClass);
            }
            // Same remove pattern as the other three events.
            [DebuggerHidden()]
            remove
            {
                if (this.pScanProgressHandler != (this.pScanProgressHandler -= value))
                    Unadvise(typeof(IScannerEvents), ref this.iCookieIScannerEvents, ref this.iCookieIScannerEventsRefCount);
            }
        }

        /// <summary>
        /// Connects the sink on first use and counts later uses. Example: adding OnScanFinished
        /// finds cookie 0, looks up the connection point by the GUID of IScannerEvents, advises,
        /// gets a nonzero cookie and sets the count to 1. Adding OnScanProgress then only raises
        /// the count to 2. If Advise hands back a zero cookie, the count stays put and the next add
        /// tries to connect again.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Advise(Type type, ref int iCookie, ref int iRefCount, object pEvents)
        {
            // Locks on this instance so two threads adding handlers cannot both see cookie 0 and
            // connect twice.
            Monitor.Enter(this);
            try
            {
                if (iCookie == 0)
                {
                    // For a COM object this cast queries for IConnectionPointContainer, and it
                    // throws InvalidCastException if that interface is not supported.
                    IConnectionPointContainer pContainer = (IConnectionPointContainer)pInterface;
                    IConnectionPoint pPoint;
                    Guid guid = type.GUID;
                    pContainer.FindConnectionPoint(ref guid, out pPoint);
                    pPoint.Advise(pEvents, out iCookie);
                    // The connection point is needed only for the Advise call, so its runtime
                    // wrapper is released at once and only the cookie is kept.
                    Marshal.ReleaseComObject(pPoint);
                    if (iCookie != 0) { iRefCount = iRefCount + 1; }
                }
                else
                {
                    iRefCount = iRefCount + 1;
                }
            }
            finally
            {
                // Exiting in finally frees the lock even when FindConnectionPoint or Advise
                // throws; the count is then left as it was.
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Undoes one counted add. Continuing the example: with the count at 2, the first remove
        /// only lowers it to 1. The second remove sees a nonzero cookie and count 1, disconnects,
        /// sets the cookie to zero and lowers the count to 0.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Unadvise(Type type, ref int iCookie, ref int iRefCount)
        {
            Monitor.Enter(this);
            try
            {
                // A zero cookie means there is nothing to disconnect, and a count above one means
                // other adds still need callbacks.
                if ((iCookie != 0) && (iRefCount == 1))
                {
                    IConnectionPointContainer pContainer = (IConnectionPointContainer)pInterface;
                    IConnectionPoint pPoint;
                    Guid guid = type.GUID;
                    pContainer.FindConnectionPoint(ref guid, out pPoint);
                    pPoint.Unadvise(iCookie);
                    Marshal.ReleaseComObject(pPoint);
                    // Cleared so that the next Advise connects afresh instead of only counting.
                    iCookie = 0;
                }
                // Lowered on every call, even when nothing was connected. Each remove must
                // therefore match an earlier counted add for the count to stay at zero or above.
                iRefCount = iRefCount - 1;
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Releases all resources used by this object.
        /// </summary>
        /// <param name="p">
        /// <para>The parameter is a value of type <see cref="Boolean">Boolean</see>.</para> 
        /// <para>If this parameter is <c>TRUE</c> the procedure will only release managed resources, otherwise 
        /// it only releases unmanaged resources.</para>
        /// </param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            // Both branches release the same COM reference; the false branch also writes strStack
            // first. The event sink is disconnected before either branch runs, and the handler
            // fields are left as they are.
            if (this.pInterface != null && this.iCookieIScannerEvents != 0)
            {
                try { this.iCookieIScannerEventsRefCount = 1; Unadvise(typeof(IScannerEvents), ref this.iCookieIScannerEvents, ref this.iCookieIScannerEventsRefCount); }
                catch { }
            }
            if (p)
            {
                DestroyRelease();
            }
            else
            {
                DestroyDebug();
            }
        }

        /// <summary>
        /// Releases all resources used by this object.
        /// </summary>
        public void Dispose()
        {
            // Takes the true branch, then tells the garbage collector not to run a finalizer for
            // this object.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Receives IScannerEvents callbacks from the COM object and fans each one out to the
        /// parent's handler list for that event.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class IScannerEventsClass : CEventClass, IScannerEvents
        {
            /// <summary>
            /// Set once by the constructor. The Fire methods read the parent's handler fields
            /// through it when a callback arrives.
            /// </summary>
            public Scanner pParent;

            public IScannerEventsClass(Scanner pbasicparent)
            {
                this.pParent = pbasicparent;
            }

            /// <summary>
            /// Each handler receives the Scanner argument converted through AddRef and
            /// ScannerMarshaler.InterfaceToClass, not pParent, along with the unchanged ErrorCode.
            /// </summary>
            public virtual void FireScanInitFinished(IScanner Scanner, int ErrorCode)
            {
                // A null field means no subscriber. The loop is skipped, but Release below still
                // runs.
                if (pParent.pScanInitFinishedHandler != null)
                {
                    // GetInvocationList returns an array snapshot, so handlers added or removed
                    // during the loop affect only later callbacks.
                    foreach (Delegate piterfunc in pParent.pScanInitFinishedHandler.GetInvocationList())
                    {
                        if (piterfunc != null)
                        {
                            // Each handler has its own try with an empty catch. An exception from
                            // one handler is dropped, the rest still run, and nothing propagates
                            // back to the COM caller.
                            try
                            {
                                ((ScanInitFinishedHandler)piterfunc)(ScannerMarshaler.InterfaceToClass((AddRef(Scanner)) as IScanner), ErrorCode);
                            }
                            catch { }
                        }
                    }
                }
                // Runs once per callback, whether or not any handler ran, after AddRef was called
                // once for each handler invoked.
                Release(Scanner);
            }

            /// <summary>
            /// Same dispatch as FireScanInitFinished, for the scan-finished handler list.
            /// </summary>
            public virtual void FireScanFinished(IScanner Scanner, int ErrorCode)
            {
                if (pParent.pScanFinishedHandler != null)
                {
                    foreach (Delegate piterfunc in pParent.pScanFinishedHandler.GetInvocationList())
                    {
                        if (piterfunc != null)
                        {
                            try
                            {
                                ((ScanFinishedHandler)piterfunc)(ScannerMarshaler.InterfaceToClass((AddRef(Scanner)) as IScanner), ErrorCode);
                            }
                            catch { }
                        }
                    }
                }
                Release(Scanner);
            }

            /// <summary>
            /// Continue is passed by reference to each handler in turn, so each sees the previous
            /// handler's value and the last assignment goes back to the scanner. Example: if the
            /// first handler sets false and the second sets true, the scanner receives true.
            /// </summary>
            public virtual void FireScanContinue(IScanner Scanner, ref bool Continue)
            {
                if (pParent.pScanContinueHandler != null)
                {
                    foreach (Delegate piterfunc in pParent.pScanContinueHandler.GetInvocationList())
                    {
                        if (piterfunc != null)
                        {
                            // A Continue assignment made before a handler throws still stands,
                            // because the handler writes directly to this method's ref parameter.
                            try
                            {
                                ((ScanContinueHandler)piterfunc)(ScannerMarshaler.InterfaceToClass((AddRef(Scanner)) as IScanner), ref Continue);
                            }
                            catch { }
                        }
                    }
                }
                Release(Scanner);
            }

            /// <summary>
            /// Percent is identical for every handler, and Continue follows the same last-writer
            /// rule as FireScanContinue. A false set by an earlier handler survives only if no
            /// later handler assigns true.
            /// </summary>
            public virtual void FireScanProgress(IScanner Scanner, int Percent, ref bool Continue)
            {
                if (pParent.pScanProgressHandler != null)
                {
                    foreach (Delegate piterfunc in pParent.pScanProgressHandler.GetInvocationList())
                    {
                        if (piterfunc != null)
                        {
                            try
                            {
                                ((ScanProgressHandler)piterfunc)(ScannerMarshaler.InterfaceToClass((AddRef(Scanner)) as IScanner), Percent, ref Continue);
                            }
                            catch { }
                        }
                    }
                }
                // Same single Release after the loop as in the other three Fire methods.
                Release(Scanner);
            }
        }
    }
}
