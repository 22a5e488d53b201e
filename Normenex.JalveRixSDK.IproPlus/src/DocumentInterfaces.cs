/*
 * Declares the COM interfaces behind the Document and Documents wrappers. IDocument carries a
 * document's recognition settings, its page, template, custom-data and save calls, and returns
 * the objects it owns (pages, statistics, languages, setting manager and so on). IDocuments is the
 * engine's document collection, with the usual enumerator at DispId -4, indexer at DispId 0 and
 * Count. IDocumentEvents, IDocumentCheckEvents and IDocumentsEvents are the outgoing interfaces
 * that the wrappers' nested sink classes implement. Also declares the HNR_STYLE enum used by
 * IDocument.HNRStyle.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    /// <summary>
    /// interface IDocument
    /// One document of the engine: its pages, its recognition and preprocessing settings, and the
    /// load, recognize, convert and save calls that act on it.
    /// </summary>
    [ComImport, Guid("5162307B-CFC7-492D-9931-03B3302CEE64"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IDocument
    {
        /// <summary>
        /// The owning engine and the objects the document holds; the wrapper builds a new managed
        /// object around each interface it receives.
        /// </summary>
        IEngine Engine { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Member order here fixes the vtable slot of each call on this dual interface, and every
        /// property getter and setter takes its own slot. Moving, removing or inserting a member
        /// between others sends each later call to the wrong slot, even though the DispIds still
        /// match. Pages, like the other interface-typed getters, comes back as a runtime callable
        /// wrapper around the pointer the engine returns.
        /// </summary>
        IPages Pages { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// ActivePage has only a getter here, so the active page cannot be chosen through
        /// IDocument.
        /// </summary>
        IPage ActivePage { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IStatistics Statistics { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IRecognitionLanguages RecognitionLanguages { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IVerticalDictionaries VerticalDictionaries { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IBarcodeTypes BarcodeTypes { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }
        ISettingManager SettingManager { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IWFHandler WFHandler { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Identity and state of the document; UniqueID is what the wrapper's Equals and
        /// GetHashCode use.
        /// </summary>
        int UniqueID { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The BSTR result is converted by the interop marshaler into a managed string, so the
        /// caller holds an ordinary string and has no native memory of its own to free.
        /// </summary>
        string FileName { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        string WorkingFileName { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// VariantBool marks the 16-bit VARIANT_BOOL, in which true is -1 and false is 0; the
        /// marshaler maps it to and from a managed bool.
        /// </summary>
        bool Modified { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        /// <summary>
        /// The getter and setter of Title share DispId 14 but occupy two consecutive vtable slots,
        /// getter first. Both cross as BSTR, and In on the setter marks the value as going to the
        /// engine only.
        /// </summary>
        string Title { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        bool Active { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        /// <summary>
        /// IntPtr keeps the handle pointer-sized: four bytes in a 32-bit process and eight in a
        /// 64-bit one. An int in its place would cut the handle short on 64-bit.
        /// </summary>
        IntPtr WindowHandle { [DispId(16), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(16), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Auto-zoning settings.
        /// </summary>
        int AutoZoning_Column { [DispId(17), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(17), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// AutoZoning_Form is bool while its neighbours Column, Graphics and Table are int. Those
        /// three int settings accept any 32-bit value, and no range is checked on this side before
        /// it reaches the engine.
        /// </summary>
        bool AutoZoning_Form { [DispId(18), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(18), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        int AutoZoning_Graphics { [DispId(19), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(19), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        int AutoZoning_Table { [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// ZoningFlags is a plain int rather than an enum, so flag values are combined and passed
        /// as raw numbers with no check here.
        /// </summary>
        int ZoningFlags { [DispId(21), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(21), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        bool NongriddedTableDetect { [DispId(22), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(22), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool LookForHeaderFooter { [DispId(23), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(23), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool LookForHyperlinks { [DispId(24), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(24), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool LegalPleading { [DispId(25), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(25), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        /// <summary>
        /// Image preprocessing settings.
        /// </summary>
        int Brightness { [DispId(26), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(26), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        int BrightnessThreshold { [DispId(27), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(27), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Enum-typed settings such as DecompMethod cross as their underlying integer. A number the
        /// enum does not name is still passed to the engine and read back unchanged.
        /// </summary>
        IMG_DECOMP DecompMethod { [DispId(28), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(28), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        bool DespeckleMode { [DispId(29), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(29), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool DownSample { [DispId(30), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(30), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        IMG_DESKEW Deskew { [DispId(31), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(31), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Binarization and Conversion share the IMG_CONVERSION type but are distinct settings at
        /// DispIds 32 and 33. Assigning one where the other was meant compiles without complaint.
        /// </summary>
        IMG_CONVERSION Binarization { [DispId(32), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(32), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        IMG_CONVERSION Conversion { [DispId(33), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(33), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        IMG_INVERT Inversion { [DispId(34), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(34), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        bool Correction { [DispId(35), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(35), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool FaxCorrection { [DispId(36), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(36), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool MORFax { [DispId(37), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(37), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        IMG_RESENH ResEnhancement { [DispId(38), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(38), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        IMG_ROTATE Rotation { [DispId(39), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(39), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Slope is a raw int, and no unit or range is declared for it here.
        /// </summary>
        int Slope { [DispId(40), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(40), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        bool KeepOCRImage { [DispId(41), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(41), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool KeepOriginalImage { [DispId(42), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(42), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        RETAINCOLOR RetainColors { [DispId(43), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(43), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Recognition settings.
        /// </summary>
        bool Check { [DispId(44), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(44), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        FILLINGMETHOD DefaultFillingMethod { [DispId(45), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(45), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        RECOGNITIONMODULE DefaultRecognitionModule { [DispId(46), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(46), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        CHR_FILTER Filter { [DispId(47), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(47), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// FilterPlus is a free string beside the enum Filter at DispId 47. The setter sends the
        /// managed string as a BSTR, and a null string goes as a null BSTR.
        /// </summary>
        string FilterPlus { [DispId(48), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(48), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        int HNRBoxHeight { [DispId(49), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(49), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        int HNRBoxSpace { [DispId(50), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(50), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        int HNRBoxWidth { [DispId(51), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(51), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        HNR_STYLE HNRStyle { [DispId(52), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(52), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        bool HNRSpaceIncluded { [DispId(53), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(53), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        /// <summary>
        /// UILang and SpellLanguage use the LANGUAGES enum while LanguagePlus at DispId 55 is a
        /// string, so language choices reach the engine through two different types.
        /// </summary>
        LANGUAGES UILang { [DispId(54), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(54), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        string LanguagePlus { [DispId(55), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(55), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        LANGUAGES SpellLanguage { [DispId(56), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(56), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        bool SingleLanguageDetection { [DispId(57), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(57), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        /// <summary>
        /// MissingSymbol and RejectionSymbol are typed as whole strings, and nothing in this
        /// declaration limits them to one character.
        /// </summary>
        string MissingSymbol { [DispId(58), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(58), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        string RejectionSymbol { [DispId(59), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(59), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        RMTRADEOFF TradeOff { [DispId(60), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(60), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        bool OMRFill { [DispId(61), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(61), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        OMR_FRAME OMRFrame { [DispId(62), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(62), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        OMR_SENSE OMRSensitivity { [DispId(63), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(63), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// OCRThreadCount is an int with no bound on this side, so zero, negative or very large
        /// counts go to the engine as given.
        /// </summary>
        int OCRThreadCount { [DispId(64), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(64), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Document lifetime: open, save and close, settings files and the modified flag.
        /// </summary>
        [DispId(65), MethodImpl(MethodImplOptions.InternalCall)]
        void Open([In, MarshalAs(UnmanagedType.BStr)] string DocName);
        /// <summary>
        /// An omitted DocName arrives as a missing VARIANT.
        /// </summary>
        [DispId(66), MethodImpl(MethodImplOptions.InternalCall)]
        void Save([In, Optional, MarshalAs(UnmanagedType.Struct)] object DocName);
        /// <summary>
        /// Close, ClearModified, CleanBuffers and SetDefaults take no arguments and return nothing.
        /// A failure HRESULT from the engine is raised in managed code as an exception. Calling
        /// Close does not release the runtime callable wrapper held for this document; that happens
        /// only through Marshal.ReleaseComObject or garbage collection.
        /// </summary>
        [DispId(67), MethodImpl(MethodImplOptions.InternalCall)]
        void Close();
        [DispId(68), MethodImpl(MethodImplOptions.InternalCall)]
        void ClearModified();
        [DispId(69), MethodImpl(MethodImplOptions.InternalCall)]
        void CleanBuffers();
        [DispId(70), MethodImpl(MethodImplOptions.InternalCall)]
        void SetDefaults();
        /// <summary>
        /// LoadSettings and SaveSettings take the settings file path as a BSTR, and no path
        /// handling happens on this side.
        /// </summary>
        [DispId(71), MethodImpl(MethodImplOptions.InternalCall)]
        void LoadSettings([In, MarshalAs(UnmanagedType.BStr)] string SettingFile);
        [DispId(72), MethodImpl(MethodImplOptions.InternalCall)]
        void SaveSettings([In, MarshalAs(UnmanagedType.BStr)] string SettingFile);
        /// <summary>
        /// The flag of EnableUIMode crosses as a VARIANT_BOOL, the same as the bool properties.
        /// </summary>
        [DispId(73), MethodImpl(MethodImplOptions.InternalCall)]
        void EnableUIMode([In, MarshalAs(UnmanagedType.VariantBool)] bool Enable);
        [DispId(74), MethodImpl(MethodImplOptions.InternalCall)]
        void ExecuteWorkflow([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// Page sources: each returns the first page it added. InsertPos -1 and IMAGEINDEX -1 are
        /// the defaults when omitted.
        /// </summary>
        [DispId(75), MethodImpl(MethodImplOptions.InternalCall)]
        IPage LoadImage([In, Optional, MarshalAs(UnmanagedType.BStr), DefaultParameterValue("")] string FileName, [In, Optional, DefaultParameterValue(-1)] int InsertPos, [In, Optional, DefaultParameterValue(-1)] int IMAGEINDEX);
        /// <summary>
        /// Optional with DefaultParameterValue makes the C# compiler place -1 in the call itself,
        /// so the engine receives a real integer. This differs from the Optional object parameters,
        /// which arrive as a missing VARIANT. LoadBitmap takes an IMemoryBitmap interface in place
        /// of a file name.
        /// </summary>
        [DispId(76), MethodImpl(MethodImplOptions.InternalCall)]
        IPage LoadBitmap([In] IMemoryBitmap Bitmap, [In, Optional, DefaultParameterValue(-1)] int InsertPos);
        /// <summary>
        /// The scanner interface has no default and must be supplied; only InsertPos can be
        /// omitted.
        /// </summary>
        [DispId(77), MethodImpl(MethodImplOptions.InternalCall)]
        IPage ScanImage([In] IScanner UsedScanner, [In, Optional, DefaultParameterValue(-1)] int InsertPos);
        /// <summary>
        /// Processing steps; an omitted Pages argument arrives as a missing VARIANT.
        /// </summary>
        [DispId(78), MethodImpl(MethodImplOptions.InternalCall)]
        void ImagePreprocess([In, Optional, MarshalAs(UnmanagedType.Struct)] object Pages);
        /// <summary>
        /// Pages is marshalled as a VARIANT, so any value the caller puts in an object reaches the
        /// engine untyped. Omitting it sends Type.Missing, which the marshaler passes as the
        /// standard parameter-not-found VARIANT. Whether the value fits is decided by the engine,
        /// and a failure HRESULT comes back as an exception.
        /// </summary>
        [DispId(79), MethodImpl(MethodImplOptions.InternalCall)]
        void LocateZones([In, Optional, MarshalAs(UnmanagedType.Struct)] object Pages);
        /// <summary>
        /// Recognize declares Pages exactly as ImagePreprocess and LocateZones do.
        /// </summary>
        [DispId(80), MethodImpl(MethodImplOptions.InternalCall)]
        void Recognize([In, Optional, MarshalAs(UnmanagedType.Struct)] object Pages);
        /// <summary>
        /// ConvertResults binds its arguments by position as FileName, Converter, Pages. Omitting
        /// Converter sends a null interface pointer from DefaultParameterValue(null), and omitting
        /// FileName sends its declared default string.
        /// </summary>
        [DispId(81), MethodImpl(MethodImplOptions.InternalCall)]
        void ConvertResults([In, Optional, MarshalAs(UnmanagedType.BStr), DefaultParameterValue("")] string FileName, [In, Optional, DefaultParameterValue(null)] IConverter Converter, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Pages);
        /// <summary>
        /// ProcessPages puts its VARIANT first as Images, with the output name and the converter
        /// after it. ConvertResults uses the opposite order, so a positional call copied from one
        /// to the other binds the wrong arguments.
        /// </summary>
        [DispId(82), MethodImpl(MethodImplOptions.InternalCall)]
        void ProcessPages([In, Optional, MarshalAs(UnmanagedType.Struct)] object Images, [In, Optional, MarshalAs(UnmanagedType.BStr), DefaultParameterValue("")] string OutputFileName, [In, Optional, DefaultParameterValue(null)] IConverter Converter);
        /// <summary>
        /// After FileName and Format come five optional VARIANTs in a fixed order: MultiPage,
        /// Range, NumberingBase, NumberingDigits, IMAGEINDEX. To give a later one while leaving an
        /// earlier one out, pass Type.Missing for the gap or use named arguments. Each one left out
        /// reaches the engine as a missing VARIANT.
        /// </summary>
        [DispId(83), MethodImpl(MethodImplOptions.InternalCall)]
        void SaveImages([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] IMF_FORMAT Format, [In, Optional, MarshalAs(UnmanagedType.Struct)] object MultiPage, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Range, [In, Optional, MarshalAs(UnmanagedType.Struct)] object NumberingBase, [In, Optional, MarshalAs(UnmanagedType.Struct)] object NumberingDigits, [In, Optional, MarshalAs(UnmanagedType.Struct)] object IMAGEINDEX);
        /// <summary>
        /// GetFindText has no optional parameters. Page, Position, the WordList VARIANT, the
        /// FINDTEXTFLAG flags and WordEnvLen must all be given, and the result is an ISearchText
        /// interface.
        /// </summary>
        [DispId(84), MethodImpl(MethodImplOptions.InternalCall)]
        ISearchText GetFindText([In] int Page, [In] int Position, [In, MarshalAs(UnmanagedType.Struct)] object WordList, [In] FINDTEXTFLAG Flags, [In] int WordEnvLen);
        /// <summary>
        /// Templates: Apply* act on the given pages now, Set*/Get* name the template the document
        /// uses, and Embedded tells whether it is stored inside the document.
        /// </summary>
        [DispId(85), MethodImpl(MethodImplOptions.InternalCall)]
        void ApplyFormTemplate([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.VariantBool)] bool Embedded, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Pages);
        /// <summary>
        /// ApplyPreprocessTemplate has the same shape as ApplyFormTemplate and ApplyZoneTemplate: a
        /// name, the Embedded flag as VARIANT_BOOL and an optional Pages VARIANT.
        /// </summary>
        [DispId(86), MethodImpl(MethodImplOptions.InternalCall)]
        void ApplyPreprocessTemplate([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.VariantBool)] bool Embedded, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Pages);
        [DispId(87), MethodImpl(MethodImplOptions.InternalCall)]
        void ApplyZoneTemplate([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.VariantBool)] bool Embedded, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Pages);
        [DispId(88), MethodImpl(MethodImplOptions.InternalCall)]
        void SetPreprocessTemplate([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.VariantBool)] bool Embedded);
        /// <summary>
        /// The Get* calls return their results through out parameters rather than a return value.
        /// The marshaler converts the BSTR and VARIANT_BOOL the engine writes into the caller's
        /// string and bool.
        /// </summary>
        [DispId(89), MethodImpl(MethodImplOptions.InternalCall)]
        void GetPreprocessTemplate([MarshalAs(UnmanagedType.BStr)] out string Name, [MarshalAs(UnmanagedType.VariantBool)] out bool Embedded);
        [DispId(90), MethodImpl(MethodImplOptions.InternalCall)]
        void SetZoneTemplate([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.VariantBool)] bool Embedded);
        [DispId(91), MethodImpl(MethodImplOptions.InternalCall)]
        void GetZoneTemplate([MarshalAs(UnmanagedType.BStr)] out string Name, [MarshalAs(UnmanagedType.VariantBool)] out bool Embedded);
        /// <summary>
        /// SetTrainingData and GetTrainingData repeat the name-plus-Embedded pattern of the
        /// template calls.
        /// </summary>
        [DispId(92), MethodImpl(MethodImplOptions.InternalCall)]
        void SetTrainingData([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.VariantBool)] bool Embedded);
        [DispId(93), MethodImpl(MethodImplOptions.InternalCall)]
        void GetTrainingData([MarshalAs(UnmanagedType.BStr)] out string Name, [MarshalAs(UnmanagedType.VariantBool)] out bool Embedded);
        /// <summary>
        /// SetUserDictionary adds an optional SectionName VARIANT after the name and the flag; when
        /// left out, it arrives as a missing VARIANT.
        /// </summary>
        [DispId(94), MethodImpl(MethodImplOptions.InternalCall)]
        void SetUserDictionary([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.VariantBool)] bool Embedded, [In, Optional, MarshalAs(UnmanagedType.Struct)] object SectionName);
        /// <summary>
        /// SectionName comes back as an out VARIANT, converted to whatever managed type its variant
        /// type maps to, and an empty VARIANT becomes null. Test its type before casting it.
        /// </summary>
        [DispId(95), MethodImpl(MethodImplOptions.InternalCall)]
        void GetUserDictionary([MarshalAs(UnmanagedType.BStr)] out string Name, [MarshalAs(UnmanagedType.VariantBool)] out bool Embedded, [MarshalAs(UnmanagedType.Struct)] out object SectionName);
        /// <summary>
        /// Custom data stored in the document, addressed by CD_TYPE and name or index.
        /// </summary>
        [DispId(96), MethodImpl(MethodImplOptions.InternalCall)]
        void CDExport([In] CD_TYPE Type, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// CDImport takes the same three arguments as CDExport: the CD_TYPE, the entry name and a
        /// file path.
        /// </summary>
        [DispId(97), MethodImpl(MethodImplOptions.InternalCall)]
        void CDImport([In] CD_TYPE Type, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// CDCount together with CDName or CDNameEx lists the entries of one CD_TYPE by index. The
        /// index base is not declared here and follows the engine.
        /// </summary>
        [DispId(98), MethodImpl(MethodImplOptions.InternalCall)]
        int CDCount([In] CD_TYPE Type);
        /// <summary>
        /// The entry comes back as a VARIANT, so the managed type of the result depends on what was
        /// stored. CDSetData at DispId 103 takes its Data as a VARIANT in the same way.
        /// </summary>
        [DispId(99), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object CDGetData([In] CD_TYPE Type, [In, MarshalAs(UnmanagedType.BStr)] string Name);
        [DispId(100), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CDName([In] CD_TYPE Type, [In] int Index);
        /// <summary>
        /// CDNameEx returns both the name and a full path through out BSTRs, where CDName returns
        /// only the name.
        /// </summary>
        [DispId(101), MethodImpl(MethodImplOptions.InternalCall)]
        void CDNameEx([In] CD_TYPE Type, [In] int Index, [MarshalAs(UnmanagedType.BStr)] out string Name, [MarshalAs(UnmanagedType.BStr)] out string FullPath);
        /// <summary>
        /// CDRemove finds the entry by name, not by index.
        /// </summary>
        [DispId(102), MethodImpl(MethodImplOptions.InternalCall)]
        void CDRemove([In] CD_TYPE Type, [In, MarshalAs(UnmanagedType.BStr)] string Name);
        [DispId(103), MethodImpl(MethodImplOptions.InternalCall)]
        void CDSetData([In] CD_TYPE Type, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.Struct)] object Data);
        /// <summary>
        /// Document properties, dropout colour weights and the thumbnail image format.
        /// </summary>
        [DispId(104), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDocumentProperty([In] DOCUMENT_PROPERTY Type);
        /// <summary>
        /// Document properties are read and written as strings, whatever the DOCUMENT_PROPERTY is.
        /// </summary>
        [DispId(105), MethodImpl(MethodImplOptions.InternalCall)]
        void SetDocumentProperty([In] DOCUMENT_PROPERTY Type, [In, MarshalAs(UnmanagedType.BStr)] string Value);
        /// <summary>
        /// The three dropout weights come back as separate out ints with no MarshalAs, so each is a
        /// plain 32-bit value. The setter at DispId 107 takes them in the same Red, Green, Blue
        /// order.
        /// </summary>
        [DispId(106), MethodImpl(MethodImplOptions.InternalCall)]
        void GetDropoutColorWeights(out int Red, out int Green, out int Blue);
        [DispId(107), MethodImpl(MethodImplOptions.InternalCall)]
        void SetDropoutColorWeights([In] int Red, [In] int Green, [In] int Blue);
        /// <summary>
        /// An IImageInfo interface and a colour as an unsigned 32-bit value come back through out
        /// parameters, and SetThumbnailImgInfo takes the same pair. FireThumbnailsChanged passes
        /// its BackColor with the same uint type.
        /// </summary>
        [DispId(108), MethodImpl(MethodImplOptions.InternalCall)]
        void GetThumbnailImgInfo(out IImageInfo Info, out uint Color);
        [DispId(109), MethodImpl(MethodImplOptions.InternalCall)]
        void SetThumbnailImgInfo([In] IImageInfo Info, [In] uint Color);
    }

    /// <summary>
    /// interface IDocuments
    /// The engine's collection of open documents.
    /// </summary>
    [ComImport, Guid("551591A9-6F83-4512-8163-5F8D0394AD6E"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IDocuments
    {
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM. EnumeratorToEnumVariantMarshaler adapts the
        /// IEnumVARIANT the engine returns to IEnumerator, so foreach works on the collection. Each
        /// item arrives typed as object and needs a cast.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        IEnumerator GetEnumerator();
        /// <summary>
        /// DispId 0 makes the indexer the default member that late-bound clients call when they
        /// index the object. The index is a plain int whose base this declaration does not fix.
        /// </summary>
        IDocument this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Add takes no arguments and returns the interface of the new document.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        IDocument Add();
        /// <summary>
        /// Item is a VARIANT: the wrapper passes a document's interface, or the caller's value
        /// unchanged when it is not a Document.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In, MarshalAs(UnmanagedType.Struct)] object Item);
        /// <summary>
        /// This getter returns the same IEngine type that IDocument.Engine returns.
        /// </summary>
        IEngine Engine { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// ActiveDocumentMode is an ACTIVEDOCMODE enum and crosses as its underlying integer, like
        /// the enum settings on IDocument.
        /// </summary>
        ACTIVEDOCMODE ActiveDocumentMode { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// The lookup key is the id that IDocument.UniqueID returns. Every event of IDocumentEvents
        /// and IDocumentsEvents carries that same id beside the document, so a handler can match an
        /// event to a document it already holds.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        IDocument ItemByUniqueID([In] int UniqueID);
    }

    /// <summary>
    /// interface IDocumentEvents
    /// Outgoing interface of a document, implemented by Document.IDocumentEventsClass. CanContinue
    /// is passed by reference so the handlers' answer goes back to the engine.
    /// </summary>
    [ComImport, Guid("3E137C02-3416-4397-82EB-E020F6DA13FF"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType((short) 256)]
    internal interface IDocumentEvents
    {
        /// <summary>
        /// This interface is IUnknown-only, so the engine calls it through the vtable, and member
        /// order, not DispId, decides which method runs. Adding, removing or reordering members
        /// breaks the sink. Each event passes the document interface together with its UniqueID.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void FireDocumentLoaded([In] IDocument Document, [In] int UniqueID);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void FireDocumentSaved([In] IDocument Document, [In] int UniqueID);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void FireDocumentClosed([In] IDocument Document, [In] int UniqueID);
        /// <summary>
        /// Width and Height are ints, and BackColor is an unsigned 32-bit colour of the same uint
        /// type as the thumbnail colour on IDocument.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void FireThumbnailsChanged([In] IDocument Document, [In] int UniqueID, [In] int Width, [In] int Height, [In] uint BackColor);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void FireStatisticsChanged([In] IDocument Document, [In] int UniqueID);
        /// <summary>
        /// Title arrives as a BSTR, which the marshaler converts to a managed string for the sink.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void FireTitleChanged([In] IDocument Document, [In] int UniqueID, [In, MarshalAs(UnmanagedType.BStr)] string Title);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void FireZoningSettingsChanged([In] IDocument Document, [In] int UniqueID);
        /// <summary>
        /// CanContinue is an [In, Out] by-reference VARIANT_BOOL: the engine's value comes in, and
        /// whatever the sink leaves in it when the method returns is copied back.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void FireCanContinue([In] IDocument Document, [In] int UniqueID, [In, Out, MarshalAs(UnmanagedType.VariantBool)] ref bool CanContinue);
    }

    /// <summary>
    /// interface IDocumentCheckEvents
    /// Outgoing interface for word checking, implemented by Document.IDocumentCheckEventsClass;
    /// the handlers' Opinion goes back to the engine by reference.
    /// </summary>
    [ComImport, Guid("CF7FE927-B790-4333-88E5-87F50356B8F6"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType((short) 256)]
    internal interface IDocumentCheckEvents
    {
        /// <summary>
        /// Page and Zone are plain ints and Word is a BSTR. Opinion is an enum passed by reference
        /// both ways, so the engine reads its value on return, and a value the enum does not name
        /// passes through as its integer.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void FireCheck([In] IDocument Document, [In] int Page, [In] int Zone, [In, MarshalAs(UnmanagedType.BStr)] string Word, [In, Out] ref CHECKWORDRETURNCODE Opinion);
    }

    /// <summary>
    /// interface IDocumentsEvents
    /// Outgoing interface of the document collection, implemented by
    /// Documents.IDocumentsEventsClass. Stop is passed by reference so the handlers can refuse UI
    /// mode.
    /// </summary>
    [ComImport, Guid("814D3452-AE1C-41C3-A695-2FD96A23A9F4"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType((short) 256)]
    internal interface IDocumentsEvents
    {
        /// <summary>
        /// Like IDocumentEvents, this interface is IUnknown-only, so declaration order fixes the
        /// vtable slots. Its FireDocumentClosed has the same signature as the one in
        /// IDocumentEvents but sits in a slot of a different interface.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void FireDocumentAdded([In] IDocument Document, [In] int UniqueID);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void FireDocumentRemoved([In] IDocument Document, [In] int UniqueID);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void FireDocumentClosed([In] IDocument Document, [In] int UniqueID);
        /// <summary>
        /// FireWaitForUIMode carries only the document and its id, and unlike FireEnterUIMode it
        /// passes nothing back.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void FireWaitForUIMode([In] IDocument Document, [In] int UniqueID);
        /// <summary>
        /// Stop is a VARIANT_BOOL passed by reference in both directions, and the value left in it
        /// on return is copied back to the engine.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void FireEnterUIMode([In] IDocument Document, [In] int UniqueID, [In, Out, MarshalAs(UnmanagedType.VariantBool)] ref bool Stop);
        /// <summary>
        /// FireLeaveUIMode has no by-reference argument.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void FireLeaveUIMode([In] IDocument Document, [In] int UniqueID);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void FireDocumentActivated([In] IDocument Document, [In] int UniqueID);
        /// <summary>
        /// The new title arrives as a managed string, with the same arguments as FireTitleChanged
        /// in IDocumentEvents.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void FireDocumentTitleChanged([In] IDocument Document, [In] int UniqueID, [In, MarshalAs(UnmanagedType.BStr)] string Title);
        /// <summary>
        /// OldWorkingFile and NewWorkingFile are both BSTR strings, the same kind of value that
        /// IDocument.WorkingFileName returns.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void FireDocumentChanged([In] IDocument Document, [In] int UniqueID, [In, MarshalAs(UnmanagedType.BStr)] string OldWorkingFile, [In, MarshalAs(UnmanagedType.BStr)] string NewWorkingFile);
    }

    /// <summary>
    /// enum HNR_STYLE
    /// Handprint box style of a document, read and written through IDocument.HNRStyle. The callers
    /// name no value of it, so none is declared; the engine's number is passed through unchanged.
    /// </summary>
    [Guid("C6B1CE2B-D0B9-4821-A2F4-FB025FF44707")]
    public enum HNR_STYLE
    {
    }
}
