/*
 * Declares the COM interfaces of the engine's scanner objects: IScanner for one scanner, IScanners
 * for the collection of installed scanners, and the two outgoing interfaces IScannerEvents and
 * IScannersEvents that the Scanner and Scanners wrappers implement in their nested sink classes.
 * Booleans cross as VARIANT_BOOL, strings as BSTR and object arguments as VARIANT.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    /// <summary>
    /// interface IScanner
    /// One scanner: its capabilities, its current settings, and the calls that initialize it and
    /// scan pages.
    /// </summary>
    [ComImport, Guid("25BF8C5C-1A1C-4C8C-909D-6C1B6B4ACEAC"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IScanner
    {
        /// <summary>
        /// IScanner is a dual interface called through its vtable, so this member order must match
        /// the native slots. Name and Version are read-only BSTRs.
        /// </summary>
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        string Version { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        bool Initialized { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        bool Scanning { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        /// <summary>
        /// The Available* getters report what the scanner offers, and the matching property holds
        /// the current setting. Each pair shares one enum type, and AvailableADFModes and ADFMode
        /// reuse RSDPS, the same enum as the paper source.
        /// </summary>
        RSDST AvailableUIModes { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }
        RSDPS AvailablePaperSources { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; }
        RSDPS PaperSource { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        RSDPS AvailableADFModes { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; }
        RSDPS ADFMode { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        RSDDX AvailableDuplexModes { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; }
        RSDDX DuplexMode { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// AvailableResolutions is an RSDRS value, while Resolution itself is a plain int.
        /// </summary>
        RSDRS AvailableResolutions { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Resolution { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        RSDOR AvailableOrientations { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] get; }
        RSDOR Orientation { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        bool AvailableAutoBrightness { [DispId(16), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        /// <summary>
        /// BrightnessMax and BrightnessDefault, like ContrastMax and ContrastDefault, are read-only
        /// ints. The current value is reached only through the Get/Set pair with its Percent flag.
        /// </summary>
        int BrightnessMax { [DispId(17), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int BrightnessDefault { [DispId(18), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Percent chooses between the scanner's own scale and a percentage; it is false when the
        /// caller omits it.
        /// </summary>
        [DispId(19), MethodImpl(MethodImplOptions.InternalCall)]
        int GetBrightness([In, Optional, MarshalAs(UnmanagedType.VariantBool), DefaultParameterValue(false)] bool Percent);
        /// <summary>
        /// Percent is required on SetBrightness, unlike on GetBrightness, so a caller always states
        /// which scale Brightness uses.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        void SetBrightness([In, MarshalAs(UnmanagedType.VariantBool)] bool Percent, [In] int Brightness);
        int ContrastMax { [DispId(21), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int ContrastDefault { [DispId(22), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(23), MethodImpl(MethodImplOptions.InternalCall)]
        int GetContrast([In, Optional, MarshalAs(UnmanagedType.VariantBool), DefaultParameterValue(false)] bool Percent);
        /// <summary>
        /// SetContrast mirrors SetBrightness: Percent is required and comes first.
        /// </summary>
        [DispId(24), MethodImpl(MethodImplOptions.InternalCall)]
        void SetContrast([In, MarshalAs(UnmanagedType.VariantBool)] bool Percent, [In] int Contrast);
        /// <summary>
        /// Color mode (RSDII) and dropout (RSDLC) follow the same available/current pattern;
        /// ADFStatus is read-only.
        /// </summary>
        RSDII AvailableColorModes { [DispId(25), MethodImpl(MethodImplOptions.InternalCall)] get; }
        RSDII ColorMode { [DispId(26), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(26), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        RSDLC AvailableDropouts { [DispId(27), MethodImpl(MethodImplOptions.InternalCall)] get; }
        RSDLC Dropout { [DispId(28), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(28), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        RSDAS ADFStatus { [DispId(29), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IEngine Engine { [DispId(30), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Asynchronously is required. FileName is an optional BSTR that C# callers get as an empty
        /// string when they leave it out.
        /// </summary>
        [DispId(31), MethodImpl(MethodImplOptions.InternalCall)]
        void Init([In, MarshalAs(UnmanagedType.VariantBool)] bool Asynchronously, [In, Optional, MarshalAs(UnmanagedType.BStr), DefaultParameterValue("")] string FileName);
        [DispId(32), MethodImpl(MethodImplOptions.InternalCall)]
        void SetDefaults();
        [DispId(33), MethodImpl(MethodImplOptions.InternalCall)]
        void SaveSettings([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(34), MethodImpl(MethodImplOptions.InternalCall)]
        void LoadSettings([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(35), MethodImpl(MethodImplOptions.InternalCall)]
        void ResetScanner();
        /// <summary>
        /// ReserveScanner and ReleaseScanner form a pair; like ResetScanner, they take no
        /// arguments.
        /// </summary>
        [DispId(36), MethodImpl(MethodImplOptions.InternalCall)]
        void ReserveScanner();
        [DispId(37), MethodImpl(MethodImplOptions.InternalCall)]
        void ReleaseScanner();
        /// <summary>
        /// GetUIMode returns the mode and reports Keep through an out VARIANT_BOOL. SetUIMode takes
        /// the same pair, with Keep defaulting to false.
        /// </summary>
        [DispId(38), MethodImpl(MethodImplOptions.InternalCall)]
        RSDST GetUIMode([MarshalAs(UnmanagedType.VariantBool)] out bool Keep);
        [DispId(39), MethodImpl(MethodImplOptions.InternalCall)]
        void SetUIMode([In] RSDST UIMode, [In, Optional, MarshalAs(UnmanagedType.VariantBool), DefaultParameterValue(false)] bool Keep);
        /// <summary>
        /// The four size queries return width and height through out parameters.
        /// </summary>
        [DispId(40), MethodImpl(MethodImplOptions.InternalCall)]
        void GetScannerSize(out int Width, out int Height);
        [DispId(41), MethodImpl(MethodImplOptions.InternalCall)]
        void GetFlatbedSize(out int Width, out int Height);
        [DispId(42), MethodImpl(MethodImplOptions.InternalCall)]
        void GetADFSize(out int Width, out int Height);
        [DispId(43), MethodImpl(MethodImplOptions.InternalCall)]
        void GetTransparencySize(out int Width, out int Height);
        /// <summary>
        /// IsPaperSizeSupported asks about one RSDPP standard size, in one orientation and for one
        /// paper source, and answers with a VARIANT_BOOL.
        /// </summary>
        [DispId(44), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool IsPaperSizeSupported([In] RSDPP PaperSize, [In, MarshalAs(UnmanagedType.VariantBool)] bool Portrait, [In] RSDPS PaperSource);
        /// <summary>
        /// SetPaperSize and GetPaperSize order their values as width then height. SetScanArea and
        /// GetScanArea use left, top, width, height in both directions.
        /// </summary>
        [DispId(45), MethodImpl(MethodImplOptions.InternalCall)]
        void SetPaperSize([In] int Width, [In] int Height);
        [DispId(46), MethodImpl(MethodImplOptions.InternalCall)]
        void GetPaperSize(out int Width, out int Height);
        [DispId(47), MethodImpl(MethodImplOptions.InternalCall)]
        void SetScanArea([In] int left, [In] int top, [In] int Width, [In] int Height);
        [DispId(48), MethodImpl(MethodImplOptions.InternalCall)]
        void GetScanArea(out int left, out int top, out int Width, out int Height);
        /// <summary>
        /// PreloadADF, UnloadADF and ReloadADF take no arguments.
        /// </summary>
        [DispId(49), MethodImpl(MethodImplOptions.InternalCall)]
        void PreloadADF();
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall)]
        void UnloadADF();
        [DispId(51), MethodImpl(MethodImplOptions.InternalCall)]
        void ReloadADF();
        /// <summary>
        /// ScanPages writes to FileName in the given IMF_FORMAT, the same enum IPage.SaveImage
        /// uses. Asynchronously is required, and Append defaults to false.
        /// </summary>
        [DispId(52), MethodImpl(MethodImplOptions.InternalCall)]
        void ScanPages([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] IMF_FORMAT Format, [In, MarshalAs(UnmanagedType.VariantBool)] bool Asynchronously, [In, Optional, MarshalAs(UnmanagedType.VariantBool), DefaultParameterValue(false)] bool Append);
        /// <summary>
        /// PaperSizeAdjustable and MarginsAdjustable are read-only VARIANT_BOOL flags.
        /// </summary>
        bool PaperSizeAdjustable { [DispId(53), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        bool MarginsAdjustable { [DispId(54), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        [DispId(55), MethodImpl(MethodImplOptions.InternalCall)]
        void GetStandardPaperSize([In] RSDPP PaperSize, out int Width, out int Height);
        /// <summary>
        /// CloneAt, CopyTo and CopyFrom take a settings tree; the wrappers pass null for a null
        /// SettingManager.
        /// </summary>
        [DispId(56), MethodImpl(MethodImplOptions.InternalCall)]
        IScanner CloneAt([In] ISettingManager SettingManager);
        [DispId(57), MethodImpl(MethodImplOptions.InternalCall)]
        void CopyTo([In] ISettingManager SettingManager);
        [DispId(58), MethodImpl(MethodImplOptions.InternalCall)]
        void CopyFrom([In] ISettingManager SettingManager);
        [DispId(59), MethodImpl(MethodImplOptions.InternalCall)]
        void Select();
        bool Selected { [DispId(60), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        /// <summary>
        /// A SAFEARRAY of VT_RECORD elements, so RSDSUPPORTEDPAPER must keep the native layout.
        /// </summary>
        [DispId(61), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)]
        RSDSUPPORTEDPAPER[] SupportedPapers([In] RSDPS PaperSource);
        /// <summary>
        /// Unselect is the last vtable slot, after SupportedPapers, and not next to Select. Moving
        /// it would shift the slot and break calls.
        /// </summary>
        [DispId(62), MethodImpl(MethodImplOptions.InternalCall)]
        void Unselect();
    }

    /// <summary>
    /// interface IScannerEvents
    /// Outgoing interface of a scanner, implemented by Scanner.IScannerEventsClass and reached
    /// through the scanner's connection point. Continue is an in/out VARIANT_BOOL the handlers may
    /// change.
    /// </summary>
    [ComImport, Guid("2A5336EB-5D7C-43A0-BB5E-7D7B95EE1D0F"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType((short) 256)]
    internal interface IScannerEvents
    {
        /// <summary>
        /// This sink interface is IUnknown-based, so its method order must match the native
        /// interface. ErrorCode is a plain int.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void FireScanInitFinished([In] IScanner Scanner, [In] int ErrorCode);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void FireScanFinished([In] IScanner Scanner, [In] int ErrorCode);
        /// <summary>
        /// Continue is in/out by reference, so a value the managed sink stores is copied back to
        /// the native caller as a VARIANT_BOOL. FireScanProgress adds Percent before the same flag.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void FireScanContinue([In] IScanner Scanner, [In, Out, MarshalAs(UnmanagedType.VariantBool)] ref bool Continue);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void FireScanProgress([In] IScanner Scanner, [In] int Percent, [In, Out, MarshalAs(UnmanagedType.VariantBool)] ref bool Continue);
    }

    /// <summary>
    /// interface IScanners
    /// The collection of installed scanners, with the scanner wizard and the selection.
    /// </summary>
    [ComImport, Guid("A77A6545-C957-4D31-85E8-F74591AD77F6"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IScanners
    {
        /// <summary>
        /// The enumerator at DispId -4 is wrapped by EnumeratorToEnumVariantMarshaler, so foreach
        /// works over the installed scanners. The vtable order rule applies here too.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        IEnumerator GetEnumerator();
        /// <summary>
        /// Item is a VARIANT, so a scanner may be picked by position or by name.
        /// </summary>
        IScanner this[[In, MarshalAs(UnmanagedType.Struct)] object Item] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// ConfigFileLocation is a read/write SCCFG_LOC value.
        /// </summary>
        SCCFG_LOC ConfigFileLocation { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        IEngine Engine { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// ApplicationName and hWnd are Optional with no default value; hWnd is a native window
        /// handle passed as IntPtr. Asynchronously defaults to false.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void ScannerWizard([In, Optional, MarshalAs(UnmanagedType.BStr)] string ApplicationName, [In, Optional] IntPtr hWnd, [In, Optional, MarshalAs(UnmanagedType.VariantBool), DefaultParameterValue(false)] bool Asynchronously);
        /// <summary>
        /// LoadSettings and SaveSettings take one file name, like the IScanner methods of the same
        /// names.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void LoadSettings([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void SaveSettings([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// GetPaperSize takes an RSDPP, like IScanner.GetStandardPaperSize, and returns width and
        /// height through out ints.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void GetPaperSize([In] RSDPP PaperFormat, out int Width, out int Height);
        /// <summary>
        /// Returns the selected scanner of the given settings tree, or of the engine's own when
        /// Setting is null.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        IScanner Selected([In, Optional, DefaultParameterValue(null)] ISettingManager Setting);
    }

    /// <summary>
    /// interface IScannersEvents
    /// Outgoing interface of the scanner collection, implemented by
    /// Scanners.IScannersEventsClass.
    /// </summary>
    [ComImport, Guid("9325DB05-892C-4F2E-BA9E-178016502301"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType((short) 256)]
    internal interface IScannersEvents
    {
        /// <summary>
        /// This is another IUnknown-based sink, so its order must match the native interface.
        /// FireScanWizardFinished reports an int ErrorCode.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void FireScanWizardFinished([In] IScanners Scanners, [In] int ErrorCode);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void FireSettingsLoaded([In] IScanners Scanners);
        /// <summary>
        /// FireSelectionChanged passes an IScanner along with the collection.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void FireSelectionChanged([In] IScanners Scanners, [In] IScanner Scanner);
    }
}
