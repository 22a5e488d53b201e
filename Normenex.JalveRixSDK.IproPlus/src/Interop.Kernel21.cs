/*
 * Declares COM interop views of an OCR engine's workflow objects, plus the integer constant sets
 * passed to and from that engine. The interfaces hold no managed code: each is marked ComImport,
 * so the runtime sends every call to the native object. Booleans cross as VARIANT_BOOL, strings as
 * BSTR and object values as VARIANT. The two collection interfaces offer an enumerator, a
 * positional default indexer and a count, so callers can foreach over them or index into them.
 * IWFProcInfo answers busy and state queries by page or step index, or by unique ID, and the two
 * IUnknown event interfaces report progress percentages and state changes.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    /// <summary>
    /// TypeLibType 4288 is 0x10C0, which combines the dual, nonextensible and dispatchable flags.
    /// Members of a ComImport interface map to vtable slots in declaration order, so inserting,
    /// removing or reordering members here would send calls to the wrong native method.
    /// </summary>
    [ComImport, TypeLibType((short) 4288), Guid("3BD61F5E-CE36-41F0-AD47-7A4260218E1B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IWFObjects
    {
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The custom marshaler wraps the IEnumVARIANT that the native
        /// side returns as a managed IEnumerator, which is what lets foreach walk the collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// DispId 0 makes this the default member; its int argument is a position in the
        /// collection, not an ID.
        /// </summary>
        IWFObject this[[In] int __unnamed000] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; }
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        /// <summary>
        /// Counterpart of the indexer that looks an object up by its unique ID instead of its
        /// position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        IWFObject ItemByUniqueID([In] int ID);
    }

    /// <summary>
    /// Most queries come in pairs: one keyed by a page or step index and a ById variant keyed by
    /// the page's unique ID.
    /// </summary>
    [ComImport, TypeLibType((short) 4288), Guid("216588AB-20C1-41C9-8948-DB237482D0F7"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IWFProcInfo
    {
        /// <summary>
        /// VariantBool reads a two-byte VARIANT_BOOL (-1 true, 0 false) and converts it to bool. A
        /// plain bool return would be read as a four-byte BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool PageBusy([In] int PageIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool WFStepBusy([In] int StepIndex);
        /// <summary>
        /// Returns an int and also fills StepType. UnmanagedType.Struct on an object means VARIANT,
        /// so StepType arrives as a boxed value whose runtime type depends on the variant.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int PageProcType([In] int PageIndex, [MarshalAs(UnmanagedType.Struct)] out object StepType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool ActiveUIStep([In] int StepIndex);
        WFEXEC_STATE WFExecState { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }
        /// <summary>
        /// The CLSID and IID travel as BSTR strings, not Guid values, so callers pass their text
        /// form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool IsWFStepBusyEx([In, MarshalAs(UnmanagedType.BStr)] string clsid, [In, MarshalAs(UnmanagedType.BStr)] string IID, [In] WFSTEP_TYPE StepType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        int QueryNewDocPage([In] int Position);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool PageBusyByID([In] int UniqueID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        int PageProcTypeByID([In] int UniqueID, [MarshalAs(UnmanagedType.Struct)] out object StepType);
    }

	/// <summary>
	/// TypeLibType 256 is the oleautomation flag. Because the interface derives from IUnknown,
	/// calls go through the vtable in declaration order, and the DispId values do not select the
	/// method.
	/// </summary>
	[ComImport, Guid("18F7BDD5-FA24-4954-8619-302B911DAAE2"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType((short) 256)]
    internal interface IWFProgressEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void FireProgress([In] IWFHandler Handler, [In] int Percent);
    }
    [ComImport, TypeLibType((short) 4288), Guid("DB7B450D-DD0F-4FF9-992F-E7AD79707ACC"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IWFStep
    {
        /// <summary>
        /// The name is returned as a BSTR and marshaled to a managed string.
        /// </summary>
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        int UniqueID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        /// <summary>
        /// The step's image is passed across as a COM IStream, which the caller reads through the
        /// ComTypes.IStream methods.
        /// </summary>
        System.Runtime.InteropServices.ComTypes.IStream Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        WFEXEC_STATE State { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }
        /// <summary>
        /// Marshals a SAFEARRAY of VT_RECORD elements into a managed WFPARAMETER array. The layout
        /// of WFPARAMETER must therefore match the native record.
        /// </summary>
        WFPARAMETER[] Parameters { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)] get; }
        /// <summary>
        /// String-keyed default property that can be read and written; both accessors share DispId
        /// 0 and pass the value as a VARIANT.
        /// </summary>
        object this[[In, MarshalAs(UnmanagedType.BStr)] string __unnamed000] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        string ClassID { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
	/// <summary>
	/// Step-level counterpart of IWFProgressEvents: each callback carries a StepIndex, with either
	/// a percentage or the step's new WFEXEC_STATE.
	/// </summary>
	[ComImport, Guid("880E3A7E-BC08-4168-BD7E-34002AD9B7D0"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType((short) 256)]
    internal interface IWFStepProgressEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void FireStepProgress([In] IWFHandler Handler, [In] int StepIndex, [In] int Percent);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void FireStepStateChanged([In] IWFHandler Handler, [In] int StepIndex, [In] WFEXEC_STATE State);
    }

    /// <summary>
    /// Same shape as IWFObjects but without a lookup by unique ID; items are reached by position or
    /// by enumeration.
    /// </summary>
    [ComImport, Guid("1FCC5CD3-C5CD-414D-817C-EBB6324EC050"), TypeLibType((short) 4288), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IWFSteps
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();
        IWFStep this[[In] int __unnamed000] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; }
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
    }

    /// <summary>
    /// Values 0 through 0x12 are contiguous, and IWFT_SIZE (0x13) is one past the last. It
    /// therefore equals the number of workflow types and suits an array length or loop bound, but
    /// it is not itself a type.
    /// </summary>
    [Guid("866B5553-CA63-478E-AA57-2AA1317899AD")]
    public enum IWFTYPE
    {
        IWFT_SIZE = 0x13,
        IWFT_FORMDATAEXT = 0x12,
        IWFT_MARKTEXT = 0x11,
        IWFT_QUICKCONVSCAN = 0x10,
        IWFT_QUICKCONVLOAD = 15,
        IWFT_QUICKCONV = 14,
        IWFT_ZONETEMPLATE = 13,
        IWFT_MANUALZONE = 12,
        IWFT_AUTOPROCSCAN = 11,
        IWFT_AUTOPROCLOAD = 10,
        IWFT_RECEXPORT = 9,
        IWFT_PREPROCESS = 8,
        IWFT_EXPORT = 7,
        IWFT_PROOF = 6,
        IWFT_RECOGNIZE = 5,
        IWFT_SAVEOPD = 4,
        IWFT_LOADOPD = 3,
        IWFT_SCANIMAGE = 2,
        IWFT_LOADIMAGE = 1,
        IWFT_UNKNOWN = 0
    }

    /// <summary>
    /// Several names in this enum share a value: IMGF_SCANNER and IMGF_NEXTPAGE are both -1, and
    /// IMGF_FIRSTPAGE, IMGF_READ, UI_LITERAL and SPC_SPACE are all 0. Enum.ToString or Enum.GetName
    /// on such a value may therefore return any of those names. A value only has meaning within its
    /// own prefix group.
    /// </summary>
    public enum KERNELAPICONSTANTS
    {
        IMGF_MEMORY = -2,
        IMGF_SCANNER = -1,
        IMGF_FIRSTPAGE = 0,
        IMGF_NEXTPAGE = -1,
        IMGF_RDWR = 2,
        IMGF_READ = 0,
        UI_REGEXP = 1,
        UI_LITERAL = 0,
        MAXUDITEMLEN = 0x40,
        DICTDESCLEN = 0x40,
        MAXCPNAMELEN = 0x20,
        /// <summary>
        /// LF_HVMASK (3) is LF_HORZ | LF_VERT, so masking with it keeps both direction bits and
        /// clears everything else.
        /// </summary>
        LF_VERT = 2,
        LF_HORZ = 1,
        LF_HVMASK = 3,
        CONVIMG_ERRDIFF = 2,
        CONVIMG_PALETTE = 1,
        IMF_PDF_NO_TAGS = 2,
        IMF_PDF_AS_IMAGE = 1,
        CROP_CLEARMARGIN = 1,
        PHOLE_REMOVE = 2,
        PHOLE_DETECT = 1,
        /// <summary>
        /// The LZ layout value packs three byte-wide fields plus two form bits above them. Example:
        /// LZ_COLUMN_AUTO | LZ_TABLE_NO | LZ_GRAPHICS_AUTO = 0x4 | 0x100 | 0x40000 = 0x40104.
        /// Masking with LZ_TABLE_MASK (0xff00) yields 0x100, and masking with LZ_COLUMN_MASK yields
        /// 0x4.
        /// </summary>
        LZ_FREEFORM = 0x2000000,
        LZ_FORM = 0x1000000,
        LZ_GRAPHICS_AUTO = 0x40000,
        LZ_GRAPHICS_ONE = 0x20000,
        LZ_GRAPHICS_NO = 0x10000,
        LZ_GRAPHICS_MASK = 0xff0000,
        LZ_TABLE_AUTO = 0x400,
        LZ_TABLE_ONE = 0x200,
        LZ_TABLE_NO = 0x100,
        LZ_TABLE_MASK = 0xff00,
        LZ_COLUMN_FIND = 8,
        LZ_COLUMN_AUTO = 4,
        LZ_COLUMN_ONE = 2,
        LZ_COLUMN_NO = 1,
        LZ_COLUMN_MASK = 0xff,
        RE_SUSPECT_THR = 0x40,
        RE_SUSPECT_WORD = 0x80,
        SPC_LEADERHYPHEN = 4,
        SPC_LEADERLINE = 3,
        SPC_LEADERDOT = 2,
        SPC_TAB = 1,
        SPC_SPACE = 0,
        /// <summary>
        /// Text direction is a two-bit field, not a set of independent flags. R_RIGHTTEXT (0x300)
        /// includes the R_LEFTTEXT bit (0x200), so (x &amp; R_LEFTTEXT) != 0 is also true for right
        /// text. Compare (x &amp; R_TEXT_DIR_MASK) against a single value instead.
        /// </summary>
        R_RIGHTTEXT = 0x300,
        R_LEFTTEXT = 0x200,
        R_VERTTEXT = 0x100,
        R_NORMTEXT = 0,
        R_TEXT_DIR_MASK = 0x300,
        R_INTABLE = 0x80,
        R_ENDOFROW = 0x40,
        R_ENDOFCELL = 0x20,
        R_ENDOFPAGE = 0x10,
        R_ENDOFZONE = 8,
        R_ENDOFWORD = 4,
        R_ENDOFPARA = 2,
        R_ENDOFLINE = 1,
        /// <summary>
        /// RR_SMALLCAPS_TALL is int.MinValue, the sign bit. RR_PDMERGE_CHAR and RH_LA_EXTERNAL
        /// share 0x800000, so one bit carries two names.
        /// </summary>
        RR_SMALLCAPS_TALL = -2147483648,
        RR_DICTIONARY_WORD = 0x40000000,
        RH_BARTYPE_MASK = 0x3f000000,
        RR_PDMERGE_CHAR = 0x800000,
        RH_LA_EXTERNAL = 0x800000,
        RH_LA_INTERNAL = 0x400000,
        RH_MANGO_ISOLATED_CH = 0x200000,
        RR_EXPANDED = 0x100000,
        RR_NOISY_CHAR = 0x80000,
        RR_VOTED_CHAR = 0x40000,
        RR_DISABLED_CHAR = 0x20000,
        RR_CONFIDENT_CHAR = 0x10000,
        RH_GTMTCH = 0x8000,
        /// <summary>
        /// RH_OCRTYPE_MASK (0x7c00) covers bits 10 to 14 and RH_OCRENGINE_MASK (0x3e0) covers bits
        /// 5 to 9, forming five-bit fields. Mask, then shift, to read a field: (x &amp; 0x3e0)
        /// &gt;&gt; 5 gives the engine field.
        /// </summary>
        RH_OCRTYPE_MASK = 0x7c00,
        RH_OCRENGINE_MASK = 0x3e0,
        RR_SOFTHYPHEN = 4,
        RR_BULLET = 1,
        /// <summary>
        /// The R_ format flags reuse values from the RR_/RH_ group; R_INVERTED and RH_GTMTCH are
        /// both 0x8000. The two groups must not be mixed in one word.
        /// </summary>
        R_INVERTED = 0x8000,
        R_POPCAP = 0x4000,
        R_DROPCAP = 0x2000,
        R_SUPERSCRIPT = 0x1000,
        R_SUBSCRIPT = 0x800,
        R_STRIKETHROUGH = 0x400,
        R_UNDERLINE = 0x200,
        R_SMALLCAPS = 0x100,
        R_MONOSPACED = 0x80,
        R_PROPORTIONAL = 0x40,
        R_SERIF = 0x20,
        R_SANSSERIF = 0x10,
        R_BOLD = 8,
        R_NO_BOLD = 4,
        R_ITALIC = 2,
        R_NO_ITALIC = 1,
        MAXSECTNAMELEN = 0x10,
        /// <summary>
        /// -987136 is 0xFFF0F000 as unsigned, that is ~0x000F0FFF. It is set on every bit outside
        /// the low twelve bits and outside the 0xF0000 nibble that holds the *_USED flags.
        /// </summary>
        CHK_UNUSED_BITS = -987136,
        /// <summary>
        /// Each *_USED flag is its *_PROHIBIT flag shifted left by 16. For example,
        /// CHK_LANGDICT_PROHIBIT 1 &lt;&lt; 16 = 0x10000 = CHK_LANGDICT_USED, and
        /// CHK_VERTDICT_PROHIBIT 8 &lt;&lt; 16 = 0x80000 = CHK_VERTDICT_USED.
        /// </summary>
        CHK_VERTDICT_USED = 0x80000,
        CHK_CHECKCBF_USED = 0x40000,
        CHK_USERDICT_USED = 0x20000,
        CHK_LANGDICT_USED = 0x10000,
        CHK_CORRECT_PROPERNAMES = 0x200,
        CHK_INCLUDE_PUNCTUATION = 0x100,
        CHK_CORRECTION_DISABLED = 0x80,
        CHK_PASS_LINES = 0x40,
        CHK_IGNORE_CASE = 0x20,
        CHK_IGNORE_WHITESPACE = 0x10,
        CHK_VERTDICT_PROHIBIT = 8,
        CHK_CHECKCBF_PROHIBIT = 4,
        CHK_USERDICT_PROHIBIT = 2,
        CHK_LANGDICT_PROHIBIT = 1,
        /// <summary>
        /// Colors hold RGB in the low 24 bits, as REC_WHITE 0xffffff and REC_BLACK 0 show. The
        /// special markers sit in the bits above.
        /// </summary>
        REC_WHITE = 0xffffff,
        REC_BLACK = 0,
        /// <summary>
        /// -2130706432 is 0x81000000 as unsigned, which is REC_DEFAULT_COLOR (0x80000000) |
        /// REC_UNDEF_COLOR (0x1000000).
        /// </summary>
        REC_DEFAULT_BGCOLOR = -2130706432,
        REC_DEFAULT_COLOR = -2147483648,
        REC_TRANSPARENT_COLOR = 0x2000000,
        REC_UNDEF_COLOR = 0x1000000,
        /// <summary>
        /// UNICODE_REJECTED is U+FFFD, the Unicode replacement character; UNICODE_MISSING is
        /// U+FFFC, the object replacement character.
        /// </summary>
        UNICODE_MISSING = 0xfffc,
        UNICODE_REJECTED = 0xfffd,
        RECAPI_VERSION = 0x780
    }

    /// <summary>
    /// Values 0 through 0x18 are contiguous, so INFO_SIZE (0x19 = 25) is the module count rather
    /// than a module.
    /// </summary>
    public enum KRECMODULES
    {
        INFO_SIZE = 0x19,
        INFO_ASP = 0x18,
        INFO_LFR = 0x17,
        INFO_XOCR = 0x16,
        INFO_ASN = 0x15,
        INFO_PLUS3W = 20,
        INFO_FRX = 0x13,
        INFO_PLUS2W = 0x12,
        INFO_BAR_AMP = 0x11,
        INFO_MAT = 0x10,
        INFO_MTX = 15,
        INFO_MGR = 14,
        INFO_RER = 13,
        INFO_RSD = 12,
        INFO_SPL = 11,
        INFO_DTXT = 10,
        INFO_CHR = 9,
        INFO_IMF = 8,
        INFO_IMG = 7,
        INFO_DCM = 6,
        INFO_HNR = 5,
        INFO_OMR = 4,
        INFO_BAR = 3,
        INFO_DOT = 2,
        INFO_MOR = 1,
        INFO_API = 0
    }

    /// <summary>
    /// LANG_SIZE (0x7d) is one above the highest language code, LANG_ARA (0x7c). The negative
    /// values are selectors rather than languages, and LANG_UD and LANG_START share -3.
    /// </summary>
    public enum LANGUAGES
    {
        LANG_SIZE = 0x7d,
        LANG_ARA = 0x7c,
        LANG_THA = 0x7b,
        LANG_KRN = 0x7a,
        LANG_CHT = 0x79,
        LANG_CHS = 120,
        LANG_JPN = 0x77,
        LANG_ZUL = 0x76,
        LANG_ZAP = 0x75,
        LANG_XHO = 0x74,
        LANG_WOL = 0x73,
        LANG_WEN = 0x72,
        LANG_WEL = 0x71,
        LANG_VIS = 0x70,
        LANG_TUN = 0x6f,
        LANG_TON = 110,
        LANG_TIN = 0x6d,
        LANG_TAH = 0x6c,
        LANG_TAG = 0x6b,
        LANG_SWZ = 0x6a,
        LANG_SWA = 0x69,
        LANG_SUN = 0x68,
        LANG_SOT = 0x67,
        LANG_SOM = 0x66,
        LANG_SMS = 0x65,
        LANG_SMN = 100,
        LANG_SML = 0x63,
        LANG_SMI = 0x62,
        LANG_SIO = 0x61,
        LANG_SHO = 0x60,
        LANG_SAR = 0x5f,
        LANG_SAM = 0x5e,
        LANG_RUN = 0x5d,
        LANG_RUA = 0x5c,
        LANG_ROY = 0x5b,
        LANG_RHA = 90,
        LANG_QUE = 0x59,
        LANG_PRO = 0x58,
        LANG_PID = 0x57,
        LANG_PAP = 0x56,
        LANG_OJI = 0x55,
        LANG_OCC = 0x54,
        LANG_NYA = 0x53,
        LANG_NAH = 0x52,
        LANG_MOH = 0x51,
        LANG_MIN = 80,
        LANG_MIA = 0x4f,
        LANG_MAY = 0x4e,
        LANG_MAO = 0x4d,
        LANG_MLN = 0x4c,
        LANG_MLY = 0x4b,
        LANG_MLG = 0x4a,
        LANG_LUX = 0x49,
        LANG_LUB = 0x48,
        LANG_LTN = 0x47,
        LANG_KUR = 70,
        LANG_KPE = 0x45,
        LANG_KON = 0x44,
        LANG_KIK = 0x43,
        LANG_KAW = 0x42,
        LANG_KAS = 0x41,
        LANG_INT = 0x40,
        LANG_IND = 0x3f,
        LANG_IDO = 0x3e,
        LANG_HAW = 0x3d,
        LANG_HAN = 60,
        LANG_GUA = 0x3b,
        LANG_GAN = 0x3a,
        LANG_GLS = 0x39,
        LANG_GLI = 0x38,
        LANG_FRU = 0x37,
        LANG_FRI = 0x36,
        LANG_FIJ = 0x35,
        LANG_FAR = 0x34,
        LANG_ESK = 0x33,
        LANG_CRW = 50,
        LANG_COR = 0x31,
        LANG_CHU = 0x30,
        LANG_CHA = 0x2f,
        LANG_BUG = 0x2e,
        LANG_BRA = 0x2d,
        LANG_BRE = 0x2c,
        LANG_BLA = 0x2b,
        LANG_BEM = 0x2a,
        LANG_BAS = 0x29,
        LANG_AYM = 40,
        LANG_AFR = 0x27,
        LANG_KAB = 0x26,
        LANG_CHE = 0x25,
        LANG_RUS = 0x24,
        LANG_UKR = 0x23,
        LANG_BEL = 0x22,
        LANG_BUL = 0x21,
        LANG_MOL = 0x20,
        LANG_MAC = 0x1f,
        LANG_SRB = 30,
        LANG_SRL = 0x1d,
        LANG_ESP = 0x1c,
        LANG_LIT = 0x1b,
        LANG_LAT = 0x1a,
        LANG_EST = 0x19,
        LANG_TUR = 0x18,
        LANG_ALB = 0x17,
        LANG_ROM = 0x16,
        LANG_CRO = 0x15,
        LANG_SLN = 20,
        LANG_HUN = 0x13,
        LANG_SLK = 0x12,
        LANG_CZH = 0x11,
        LANG_POL = 0x10,
        LANG_GRE = 15,
        LANG_MAL = 14,
        LANG_ITA = 13,
        LANG_GAL = 12,
        LANG_CAT = 11,
        LANG_SPA = 10,
        LANG_POR = 9,
        LANG_ICE = 8,
        LANG_DAN = 7,
        LANG_FIN = 6,
        LANG_SWE = 5,
        LANG_NOR = 4,
        LANG_DUT = 3,
        LANG_FRE = 2,
        LANG_GER = 1,
        LANG_ENG = 0,
        LANG_NO = -1,
        LANG_AUTO = -2,
        LANG_UD = -3,
        LANG_START = -3,
        /// <summary>
        /// Language group selectors sit far below the individual codes, so no range check over 0 to
        /// LANG_SIZE accepts them by accident.
        /// </summary>
        LANG_ALL_ASIAN = -1022,
        LANG_ALL_LATIN = -1023,
        LANG_ALL = -1024
    }

    [Guid("E28B6B66-54AF-470C-83BE-D67024D068BE")]
    public enum LINKTYPE
    {
        LINKTYPE_OUTPUT = 1,
        LINKTYPE_INPUT = 0
    }

    [Guid("E78212FB-FF0D-46BC-ADFE-028A279946D6")]
    public enum MODULESTATUS
    {
        MODULE_UNLOAD = 4,
        MODULE_START = 3,
        MODULE_MISSING = 2,
        MODULE_INITERROR = 1,
        MODULE_OK = 0
    }

    [Guid("7AC32535-C206-4348-B085-340BF769DB0F")]
    public enum NEWPAGEPOS
    {
        NPP_FIX_POS = 4,
        NPP_BEFORE_FIRST = 3,
        NPP_BEFORE_CURRENT = 2,
        NPP_AFTER_CURRENT = 1,
        NPP_AFTER_LAST = 0
    }

    public enum OMR_FRAME
    {
        FRAME_YES = 2,
        FRAME_NO = 1,
        FRAME_AUTO = 0
    }

    public enum OMR_SENSE
    {
        SENSE_LOWEST = 3,
        SENSE_LOWER = 2,
        SENSE_LOW = 1,
        SENSE_NORMAL = 0
    }

    [Guid("D5B4C97D-41ED-4289-9598-597B1678F6BB")]
    public enum PAGELAYOUT
    {
        PAGELAYOUT_TEMPLATE = 8,
        PAGELAYOUT_CUSTOM = 7,
        PAGELAYOUT_LEGAL = 6,
        PAGELAYOUT_FORM = 5,
        PAGELAYOUT_SPREADSHEET = 4,
        PAGELAYOUT_SINGLECOLUMN_WITHTABLE = 3,
        PAGELAYOUT_MULTICCOLUMN_NOTABLE = 2,
        PAGELAYOUT_SINGLECOLUMN_NOTABLE = 1,
        PAGELAYOUT_AUTO = 0
    }

    /// <summary>
    /// The values are single bits that combine with |. Example: a page that is loaded and
    /// recognized holds PS_LOADED | PS_RECOGNIZED = 3, and (state &amp; PS_RECOGNIZED) != 0 tests
    /// one state.
    /// </summary>
    [Guid("1985B105-774F-4569-B62F-CC7D958D2611"), Flags]
    public enum PAGESTATE
    {
        /// <summary>
        /// PS_ALL (-1) has every bit set, so (state &amp; PS_ALL) != 0 is true for any nonzero
        /// state. Use it as a mask, not as a state to test for.
        /// </summary>
        PS_ALL = -1,
        PS_HAS_NOTE = 0x400000,
        PS_ACTIVELOCK = 0x200000,
        PS_BOOKMARKED = 0x100000,
        PS_NEEDREDACT = 0x80000,
        PS_ACTIVE = 0x40000,
        PS_SELECTED = 0x20000,
        PS_KEEPZONEODER = 0x10000,
        PS_FAZ = 0x8000,
        PS_NEEDSPELL = 0x4000,
        PS_VISITED = 0x2000,
        PS_PROOFED = 0x1000,
        PS_TEXT_EDITED = 0x800,
        PS_ZONES_EDITED = 0x400,
        PS_HAS_TEXT = 0x200,
        PS_HAS_ZONES = 0x100,
        PS_FORMDATA_EXTRACTED = 0x80,
        PS_PREPROCESSED = 0x40,
        PS_EXPORTNEEDED = 0x20,
        PS_EXPORTED = 0x10,
        PS_DOCFORMATTED = 8,
        PS_PGFORMATTED = 4,
        PS_RECOGNIZED = 2,
        PS_LOADED = 1,
        PS_NONE = 0
    }

    public enum PDF_PROC_MODE
    {
        PDF_PM_AS_IMAGE = 5,
        PDF_PM_TEXT_ONLY_EXT = 4,
        PDF_PM_TEXT_ONLY = 3,
        PDF_PM_GRAPHICS_ONLY = 2,
        PDF_PM_NORMAL = 1,
        PDF_PM_AUTO = 0
    }

    public enum PDF_REC_MODE
    {
        PDF_RM_ALWAYSGETTEXT = 2,
        PDF_RM_MOSTLYGETTEXT = 1,
        PDF_RM_ALWAYSRECOGNIZE = 0
    }

    /// <summary>
    /// A struct in C# gets sequential layout by default, so the field order here must match the
    /// native struct.
    /// </summary>
    [ComVisible(true), Guid("2A0E36F5-89FE-4BCF-977E-7CB67E0D5A70")]
    public struct PREPROCINFO
    {
        public IMG_ROTATE Rotation;
        public int Slope;
        public PREPROC_INFO_FLAGS Flags;
        /// <summary>
        /// ByValArray with SizeConst 8 lays eight doubles inline in the struct instead of storing a
        /// pointer, which fixes the struct's native size.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
        public double[] Matrix;
    }

    /// <summary>
    /// Flags attribute: these single-bit values combine, for example PREPROC_INFO_INVERSION |
    /// PREPROC_INFO_HALFTONE = 0x12.
    /// </summary>
    [Flags]
    public enum PREPROC_INFO_FLAGS
    {
        PREPROC_INFO_HALFTONE = 0x10,
        PREPROC_INFO_STRAIGHTENED = 8,
        PREPROC_INFO_3DDESKEW = 4,
        PREPROC_INFO_INVERSION = 2,
        PREPROC_INFO_FAXCORRECTION = 1
    }

    public enum PROCESSING_MODE
    {
        PROCESSING_BOOK = 1,
        PROCESSING_NORMAL = 0
    }

    [Guid("6580BA7D-1134-46C9-9784-14C7A69F3781")]
    public enum PROOFMODE
    {
        PROOFMODE_PROOFREAD = 1,
        PROOFMODE_EDIT = 0
    }

    [Guid("FC814A03-61C6-454B-A2DC-6DE8C57AFE68")]
    public enum PROPERTYCATEGORY
    {
        PROPERTYCATEGORY_ESCAPEDSTRING = 13,
        PROPERTYCATEGORY_PASSWORD = 12,
        PROPERTYCATEGORY_VOICENAME = 11,
        PROPERTYCATEGORY_FILEEXTENSION = 10,
        PROPERTYCATEGORY_FILENAME = 9,
        PROPERTYCATEGORY_COLOR = 8,
        PROPERTYCATEGORY_FONTSIZE = 7,
        PROPERTYCATEGORY_FONTPITCH = 6,
        PROPERTYCATEGORY_FONTFAMILY = 5,
        PROPERTYCATEGORY_FONTNAME = 4,
        PROPERTYCATEGORY_LANGUAGE = 3,
        PROPERTYCATEGORY_CODEPAGE = 2,
        PROPERTYCATEGORY_DISTANCE = 1,
        PROPERTYCATEGORY_GENERAL = 0,
        /// <summary>No category read from the engine (the job designer's default).</summary>
        PROPERTYCATEGORY_NONE = -1
    }

    [Guid("FCA09A4C-2781-4105-BCED-6BC2D9B496D0")]
    public enum PROPERTYTYPE
    {
        PROPERTY_GROUP = 6,
        PROPERTY_ENUM = 5,
        PROPERTY_DOUBLE = 4,
        PROPERTY_LONG = 3,
        PROPERTY_STRING = 2,
        PROPERTY_BOOL = 1,
        // The names the job designer uses for the same types.
        PROPERTYTYPE_ITEM = PROPERTY_GROUP,
        PROPERTYTYPE_ENUM = PROPERTY_ENUM,
        PROPERTYTYPE_DOUBLE = PROPERTY_DOUBLE,
        PROPERTYTYPE_INT = PROPERTY_LONG,
        PROPERTYTYPE_STRING = PROPERTY_STRING,
        PROPERTYTYPE_BOOL = PROPERTY_BOOL
    }

    /// <summary>
    /// Values 0 through 5 are contiguous, so R2_HR_NUMBEROF (6) counts the retention options rather
    /// than naming one.
    /// </summary>
    public enum R2_HEADERS_RETENTION
    {
        R2_HR_NUMBEROF = 6,
        R2_HR_CONVERT = 5,
        R2_HR_TABBED = 4,
        R2_HR_TABBEDBOX = 3,
        R2_HR_BOXES = 2,
        R2_HR_AUTO = 1,
        R2_HR_NONE = 0
    }

    public enum R2_PAGEBREAKS
    {
        R2_PB_AUTO = 2,
        R2_PB_ALWAYS = 1,
        R2_PB_NEVER = 0
    }


    public enum R2_PICTURES_BPP
    {
        R2_BPP_24BPP = 3,
        R2_BPP_GRAYSCALE = 2,
        R2_BPP_BLACKANDWHITE = 1,
        R2_BPP_ORIGINAL = 0
    }

    public enum R2_PICTURES_DPI
    {
        R2_DPI_300 = 6,
        R2_DPI_200 = 5,
        R2_DPI_150 = 4,
        R2_DPI_100 = 3,
        R2_DPI_72 = 2,
        R2_DPI_ORIGINAL = 1,
        R2_DPI_NONE = 0
    }

    public enum R2_TABLES_RETENTION
    {
        /// <summary>
        /// Values 0 through 3 are contiguous, so R2_TR_NUMBEROF (4) is the number of table
        /// retention options, not an option itself.
        /// </summary>
        R2_TR_NUMBEROF = 4,
        R2_TR_TO_SPACES = 3,
        R2_TR_TO_TABBED = 2,
        R2_TR_RETAIN = 1,
        R2_TR_NONE = 0
    }
}
