/*
 * Declares the engine's own COM interface, IEngine, through which the Engine wrapper reaches the
 * engine's properties, its collections (documents, scanners, languages, image files and so on),
 * its settings and its license and workflow calls. Also declares IEngineEvents, the callback
 * interface the engine calls on the wrapper's sink for module state changes and help requests,
 * and the HELPTYPE enum carried by the help callback.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// interface IEngine
    /// The root object of the engine; the Engine wrapper creates it through its coclass and
    /// every other object returns it through its Engine property.
    /// </summary>
    [ComImport, Guid("5145D7D7-3837-44DA-8BE3-91FEC0031186"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IEngine
    {
        int Version { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        string SerialNumber { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        IntPtr WindowHandle { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        string ProductName { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        int TimeOut { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// The collections come back as interfaces; the wrapper builds a new managed object around
        /// each one it receives.
        /// </summary>
        IDocuments Documents { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IModuleInfos ModuleInfos { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IUILanguages UILanguages { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IScanners Scanners { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IConverters Converters { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IVerticalDictionaries VerticalDictionaries { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IRecognitionLanguages RecognitionLanguages { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; }
        ISpellLanguages SpellLanguages { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IBarcodeTypes BarcodeTypes { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IImageFiles ImageFiles { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IMemoryBitmaps MemoryBitmaps { [DispId(16), MethodImpl(MethodImplOptions.InternalCall)] get; }
        LANGUAGES UILang { [DispId(17), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(17), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        IUDManager UDManager { [DispId(18), MethodImpl(MethodImplOptions.InternalCall)] get; }
        ISettingManager SettingManager { [DispId(19), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        void SetDialogFolderPath([In] DIALOG_FOLDER Type, [In, MarshalAs(UnmanagedType.BStr)] string Path);
        [DispId(21), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDialogFolderPath([In] DIALOG_FOLDER Type);
        int ProcessID { [DispId(22), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Each argument is optional and is sent as an empty string when omitted.
        /// </summary>
        [DispId(23), MethodImpl(MethodImplOptions.InternalCall)]
        void Init([In, Optional, MarshalAs(UnmanagedType.BStr), DefaultParameterValue("")] string CompanyName, [In, Optional, MarshalAs(UnmanagedType.BStr), DefaultParameterValue("")] string ProductName, [In, Optional, MarshalAs(UnmanagedType.BStr), DefaultParameterValue("")] string OEMLicenseFileName, [In, Optional, MarshalAs(UnmanagedType.BStr), DefaultParameterValue("")] string OEMLicenseKey);
        [DispId(24), MethodImpl(MethodImplOptions.InternalCall)]
        void SetDefaults();
        [DispId(25), MethodImpl(MethodImplOptions.InternalCall)]
        void SaveSettings([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(26), MethodImpl(MethodImplOptions.InternalCall)]
        void LoadSettings([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(27), MethodImpl(MethodImplOptions.InternalCall)]
        void LoadLicenseFile([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] int OEMID, [In] int OEMPW);
        [DispId(28), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool IsMultiPageFormat([In] IMF_FORMAT ImgFileFormat);
        /// <summary>
        /// Returns the description of the error code and passes its symbolic name out through Name.
        /// </summary>
        [DispId(29), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetErrorInfo([In] int Error, [MarshalAs(UnmanagedType.BStr)] out string Name);
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
        IWFDescInfo GetWFFileInfo([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(31), MethodImpl(MethodImplOptions.InternalCall)]
        ILinks Links([In] LINKTYPE Type);
        [DispId(32), MethodImpl(MethodImplOptions.InternalCall)]
        IWFDescInfo GetEmptyWFInfo();
    }

    /// <summary>
    /// interface IEngineEvents
    /// Outgoing interface of the engine, implemented by Engine.IEngineEventsClass and reached
    /// through the engine's connection point.
    /// </summary>
    [ComImport, Guid("9B7F4A2C-5EDA-4AD6-B2D9-99FBC3CEE48B"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType((short) 256)]
    internal interface IEngineEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void FireModuleStateChange([In, MarshalAs(UnmanagedType.BStr)] string Path, [In, MarshalAs(UnmanagedType.BStr)] string Module, [In] MODULESTATUS Status);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void FireHelp([In] HELPCALLER HELPCALLER, [In] IntPtr HandleCaller, [In] HELPTYPE HELPTYPE, [In] int HelpItem);
    }

    /// <summary>
    /// enum HELPTYPE
    /// The kind of help request passed to FireHelp. The callers name no value of it, so none is
    /// declared; the engine's number is passed through unchanged.
    /// </summary>
    [Guid("8E1BE255-3D5F-46FC-941E-E97B11272DE7")]
    public enum HELPTYPE
    {
    }
}
