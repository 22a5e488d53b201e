/*
 * Declares the engine's option, flag and return-code enumerations and the FINDTEXTCONTEXT
 * search-result structure, then adds internal helpers that move values between native interface
 * references and managed wrapper classes. Marshaler classes turn an interface reference into a new
 * wrapper and pass null or non-matching objects through unchanged, while UserZoneUnmarshaler goes
 * the other way by reading a wrapper's pInterface member. The enumerator classes sit over an inner
 * IEnumerator, wrap each matching item each time Current is read, and on Dispose release the COM
 * object behind the inner enumerator when it is a runtime adapter. As with any IEnumerator,
 * MoveNext must return true before Current is read, and an enumerator should not be used after
 * Dispose.
 */
namespace Normenex.JalveRix.CSDK.IproPlus {
    #region Enum ACTIVEDOCMODE 
    /// <summary>
    /// GuidAttribute only fixes the enum's identity when it is exposed to COM; the numeric member
    /// values are what cross the interop boundary, so renumbering a member changes what the native
    /// side receives.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("A74115DD-883A-4bab-9E4D-A4A2A19B4F72")]
    public enum ACTIVEDOCMODE {
        ADM_ONE = 0,
        ADM_ALL = 1,
    }
    #endregion
    
    #region Enum ANCHORCONTENT 
    public enum ANCHORCONTENT {
        AC_TEXT = 0,
        AC_BITMAP = 1,
        AC_BARCODE = 2,
        AC_LINE = 3,
        AC_LETTERS = 4,
        AC_SIZE = 5,
    }
    #endregion
    
    #region Enum ANCHORFLAG 
    /// <summary>
    /// The values are sequential and the enum has no FlagsAttribute, so members cannot be
    /// OR-combined into distinct sets: AF_RECOGNIZE | AF_REGEXPDIDNTMATCH is 1 | 2 = 3, the same as
    /// AF_CHECKED.
    /// </summary>
    public enum ANCHORFLAG {
        AF_REGEXP = 0,
        AF_RECOGNIZE = 1,
        AF_REGEXPDIDNTMATCH = 2,
        AF_CHECKED = 3,
    }
    #endregion
    
    #region Enum ANCHORTYPE 
    public enum ANCHORTYPE {
        AT_POSITIONAL = 0,
        AT_SELECTOR = 1,
        AT_REFERENCE = 2,
        AT_CHECK = 3,
        AT_SIZE = 4,
    }
    #endregion
    
    #region Enum ANCHOR_REF_POINT 
    /// <summary>
    /// REF_AUTO is 0, so an uninitialized ANCHOR_REF_POINT field or default(ANCHOR_REF_POINT) reads
    /// as REF_AUTO.
    /// </summary>
    public enum ANCHOR_REF_POINT {
        REF_AUTO = 0,
        REF_CENTRE = 1,
        REF_TOP_LEFT = 2,
        REF_TOP_RIGHT = 3,
        REF_BOTTOM_LEFT = 4,
        REF_BOTTOM_RIGHT = 5,
    }
    #endregion
    
    #region Enum AUSPOST_ENC 
    /// <summary>
    /// Numbering starts at 1, so default(AUSPOST_ENC) is 0, a value that matches no named member;
    /// fields of this type need an explicit assignment.
    /// </summary>
    public enum AUSPOST_ENC {
        AUSPOST_ENC_CHARACTER = 1,
        AUSPOST_ENC_NUMERIC = 2,
        AUSPOST_ENC_RAW = 3,
    }
    #endregion
    
    #region Enum BASIC_LANGUAGE_CHARSET 
    /// <summary>
    /// From B_BAS up each member is a single bit (1, 2, 4 … 32) and B_OTH is 0, but without
    /// FlagsAttribute a combination such as B_LAT | B_CYR = 10 prints as "10" from ToString rather
    /// than as member names.
    /// </summary>
    public enum BASIC_LANGUAGE_CHARSET {
        B_OTH = 0,
        B_BAS = 1,
        B_LAT = 2,
        B_GRE = 4,
        B_CYR = 8,
        B_ASN = 16,
        B_RTL = 32,
    }
    #endregion
    
    #region Enum CD_TYPE 
    [System.Runtime.InteropServices.GuidAttribute("A1F6ABB6-773A-41a5-9344-4E63567C6116")]
    public enum CD_TYPE {
        CD_USERDICT = 0,
        CD_TRAINING = 1,
        CD_TEMPLATE = 2,
        CD_FORMTEMPLATE = 3,
        CD_PPTEMPLATE = 4,
        CD_BINDATA = 5,
        CD_STRDATA = 6,
        CD_WORKFLOW = 7,
    }
    #endregion
    
    #region Enum CELLBORDERSTYLE 
    [System.Runtime.InteropServices.GuidAttribute("91719289-61DD-4496-99CD-0DE3D5506D17")]
    public enum CELLBORDERSTYLE {
        CB_UNKNOWN = 0,
        CB_AUTO = 1,
        CB_NONE = 2,
        CB_SINGLE = 3,
        CB_DOUBLE = 4,
    }
    #endregion
    
    #region Enum CELLMAPPING 
    /// <summary>
    /// As with AUSPOST_ENC, there is no zero member, so default(CELLMAPPING) is 0 and names neither
    /// CM_PIXELS nor CM_GRIDS.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("0BCEDD53-20AF-4f09-A101-898769A41546")]
    public enum CELLMAPPING {
        CM_PIXELS = 1,
        CM_GRIDS = 2,
    }
    #endregion
    
    #region Enum CHECKWORDRETURNCODE 
    public enum CHECKWORDRETURNCODE {
        CW_IMPOSSIBLE = 0,
        CW_UNLIKELY = 1,
        CW_UNRESOLVED = 2,
        CW_POSSIBLE = 3,
        CW_SURE = 4,
    }
    #endregion
    
    #region Enum CHR_FILTER 
    /// <summary>
    /// FlagsAttribute marks this as a bit set; FILTER_DEFAULT is 0, meaning no bit is set, and the
    /// composite members below are fixed sums of the single bits.
    /// </summary>
    [System.FlagsAttribute()]
    public enum CHR_FILTER {
        FILTER_DEFAULT = 0,
        FILTER_DIGIT = 1,
        FILTER_UPPERCASE = 2,
        FILTER_LOWERCASE = 4,
        FILTER_PUNCTUATION = 8,
        FILTER_MISCELLANEOUS = 16,
        FILTER_PLUS = 32,
        /// <summary>
        /// FILTER_ALL is 31 = DIGIT 1 | UPPERCASE 2 | LOWERCASE 4 | PUNCTUATION 8 | MISCELLANEOUS
        /// 16; it does not include FILTER_PLUS (32) or FILTER_USER_DICT (64).
        /// </summary>
        FILTER_ALL = 31,
        /// <summary>
        /// FILTER_NUMBERS is 33 = FILTER_PLUS 32 | FILTER_DIGIT 1, so a test such as (value &amp;
        /// FILTER_NUMBERS) == FILTER_NUMBERS needs both bits.
        /// </summary>
        FILTER_NUMBERS = 33,
        /// <summary>
        /// FILTER_ALPHA is 6 = FILTER_UPPERCASE 2 | FILTER_LOWERCASE 4.
        /// </summary>
        FILTER_ALPHA = 6,
        FILTER_USER_DICT = 64,
        /// <summary>
        /// FILTER_SIZE is 128, the bit above FILTER_USER_DICT; with FlagsAttribute set it combines
        /// like any other bit.
        /// </summary>
        FILTER_SIZE = 128,
    }
    #endregion
    
    #region Enum COMB_SPLITTER_HEIGHT 
    public enum COMB_SPLITTER_HEIGHT {
        HALF_HEIGHT = 0,
        FULL_HEIGHT = 1,
    }
    #endregion
    
    #region Enum COMPRESSION_TRADEOFF 
    public enum COMPRESSION_TRADEOFF {
        COMPRESSION_ADVANCED = 0,
        COMPRESSION_FAST = 1,
    }
    #endregion
    
    #region Enum CONTINENT 
    /// <summary>
    /// Single regions are the bits 1 through 64; the remaining members are precomputed unions of
    /// them.
    /// </summary>
    [System.FlagsAttribute()]
    public enum CONTINENT {
        C_EUROPE = 1,
        C_ASIA = 2,
        /// <summary>
        /// C_EURASIA is 3 = C_EUROPE 1 | C_ASIA 2.
        /// </summary>
        C_EURASIA = 3,
        C_AFRICA = 4,
        C_OCEANIA = 8,
        C_LAMERICA = 16,
        C_NAMERICA = 32,
        /// <summary>
        /// C_EURNAM is 33 = C_EUROPE 1 | C_NAMERICA 32, and C_EURLAM below is 17 = C_EUROPE 1 |
        /// C_LAMERICA 16.
        /// </summary>
        C_EURNAM = 33,
        C_EURLAM = 17,
        /// <summary>
        /// C_EURNAMOCE is 41 = C_EUROPE 1 | C_OCEANIA 8 | C_NAMERICA 32.
        /// </summary>
        C_EURNAMOCE = 41,
        C_INTERNATIONAL = 64,
        /// <summary>
        /// C_WORLD is 127, the sum of all seven single bits 1 + 2 + 4 + 8 + 16 + 32 + 64, including
        /// C_INTERNATIONAL.
        /// </summary>
        C_WORLD = 127,
    }
    #endregion
    
    #region Enum CONV_FILEOPTIONS 
    [System.Runtime.InteropServices.GuidAttribute("C4AF8174-7571-4f71-AC40-8B384450358D")]
    public enum CONV_FILEOPTIONS {
        /// <summary>
        /// The "don't care" value here is -1, while 0 means CONV_FILEOPTIONS_1FILE; compare against
        /// the named member rather than assuming zero means unset.
        /// </summary>
        CONV_FILEOPTIONS_DONTCARE = -1,
        CONV_FILEOPTIONS_1FILE = 0,
        CONV_FILEOPTIONS_1FILEPERPAGE = 1,
        CONV_FILEOPTIONS_BLANKPAGE = 2,
        CONV_FILEOPTIONS_1FILEPERIMAGE = 3,
    }
    #endregion
    
    #region Enum CONV_FORMATLEVEL 
    [System.Runtime.InteropServices.GuidAttribute("482B6156-0A7D-4941-BE36-5C8D030144C3")]
    public enum CONV_FORMATLEVEL {
        /// <summary>
        /// Unlike CONV_FILEOPTIONS and CONV_PAGERANGE, this enum's "don't care" member is 0, so it
        /// is also default(CONV_FORMATLEVEL).
        /// </summary>
        CONV_FORMATLEVEL_DONTCARE = 0,
        CONV_FORMATLEVEL_NF = 1,
        CONV_FORMATLEVEL_RFP = 2,
        CONV_FORMATLEVEL_TP = 3,
        CONV_FORMATLEVEL_FP = 4,
        CONV_FORMATLEVEL_SP = 5,
    }
    #endregion
    
    #region Enum CONV_PAGERANGE 
    [System.Runtime.InteropServices.GuidAttribute("52F0EFF9-B23D-4F64-B76C-B53E155B4932")]
    public enum CONV_PAGERANGE {
        /// <summary>
        /// As in CONV_FILEOPTIONS, "don't care" is -1, so default(CONV_PAGERANGE) is 0,
        /// CONV_PAGERANGE_ALL.
        /// </summary>
        CONV_PAGERANGE_DONTCARE = -1,
        CONV_PAGERANGE_ALL = 0,
        CONV_PAGERANGE_SELECTED = 1,
        CONV_PAGERANGE_CURRENT = 2,
        CONV_PAGERANGE_SELECTEDZONES = 3,
    }
    #endregion
    
    #region Enum CONV_TIMESTAMP 
    [System.Runtime.InteropServices.GuidAttribute("3EE4A331-CB3B-4253-AD72-112E23711063")]
    public enum CONV_TIMESTAMP {
        CONV_TIMESTAMP_NONE = 0,
        CONV_TIMESTAMP_CREATEFOLDER = 1,
        CONV_TIMESTAMP_ADDFILENAME = 2,
    }
    #endregion
    
    #region Enum DESPECKLE_METHOD 
    /// <summary>
    /// Values 0 through 5 are sequential, then 8 and 16 are separate bits; DESPECKLE_PEPPERANDSALT
    /// is 24 = 8 | 16. Only those two combine cleanly, since NORMAL 1 | INVERSE 2 gives 3, which is
    /// DESPECKLE_HALFTONE.
    /// </summary>
    public enum DESPECKLE_METHOD {
        DESPECKLE_AUTO = 0,
        DESPECKLE_NORMAL = 1,
        DESPECKLE_INVERSE = 2,
        DESPECKLE_HALFTONE = 3,
        DESPECKLE_MEDIAN = 4,
        DESPECKLE_SMOOTHEDGE = 5,
        DESPECKLE_PEPPER = 8,
        DESPECKLE_SALT = 16,
        DESPECKLE_PEPPERANDSALT = 24,
    }
    #endregion
    
    #region Enum DIALOG_FOLDER 
    [System.Runtime.InteropServices.GuidAttribute("B953E27A-9ED7-41dd-B9EB-83CD343E1D18")]
    public enum DIALOG_FOLDER {
        DIALOG_FOLDER_DOCOPEN = 0,
        DIALOG_FOLDER_DOCSAVE = 1,
        DIALOG_FOLDER_LOADIMG = 2,
        DIALOG_FOLDER_CONVERT = 3,
        DIALOG_FOLDER_PREPROC = 4,
        DIALOG_FOLDER_ZONETMP = 5,
        DIALOG_FOLDER_USERDIC = 6,
        DIALOG_FOLDER_TRNDATA = 7,
        DIALOG_FOLDER_WORKFLW = 8,
        DIALOG_FOLDER_DOC2DOC_LOAD = 9,
        DIALOG_FOLDER_DOC2DOC_SAVE = 10,
    }
    #endregion
    
    #region Enum DOCUMENT_PROPERTY 
    /// <summary>
    /// Values run 0, 1, 2 and then double from 4 to 64; there is no FlagsAttribute, and
    /// DOCUMENT_PROPERTY_TITLE is 0, so it cannot be detected by a bit test.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("1E8DDAE5-AD1F-425E-B5CD-487C4C9807AE")]
    public enum DOCUMENT_PROPERTY {
        DOCUMENT_PROPERTY_TITLE = 0,
        DOCUMENT_PROPERTY_SUBJECT = 1,
        DOCUMENT_PROPERTY_AUTHOR = 2,
        DOCUMENT_PROPERTY_MANAGER = 4,
        DOCUMENT_PROPERTY_COMPANY = 8,
        DOCUMENT_PROPERTY_CATEGORY = 16,
        DOCUMENT_PROPERTY_KEYWORDS = 32,
        DOCUMENT_PROPERTY_COMMENTS = 64,
    }
    #endregion
    
    #region Enum DTXTOUTPUTFORMATS 
    public enum DTXTOUTPUTFORMATS {
        DTXT_TXTS = 0,
        DTXT_TXTCSV = 1,
        DTXT_TXTF = 2,
        DTXT_PDFIOT = 3,
        DTXT_XMLCOORD = 4,
        DTXT_BINARY = 5,
        DTXT_IOTPDF = 6,
        DTXT_IOTPDF_MRC = 7,
    }
    #endregion
    
    #region Enum DocFormatter_Mode 
    /// <summary>
    /// DFM_Lite is 0 with no option bits; the other members are bits or unions of bits, though the
    /// enum has no FlagsAttribute.
    /// </summary>
    public enum DocFormatter_Mode {
        DFM_Lite = 0,
        DFM_CharacterStyleConsolidation = 1,
        DFM_ParagraphStyleConsolidation = 2,
        /// <summary>
        /// DFM_StyleConsolidation is 3 = DFM_CharacterStyleConsolidation 1 |
        /// DFM_ParagraphStyleConsolidation 2.
        /// </summary>
        DFM_StyleConsolidation = 3,
        DFM_HeaderFooter = 4,
        DFM_CrossrefFind = 8,
        DFM_MarginConsolidation = 16,
        /// <summary>
        /// DFM_Full is 0xff = 255, setting all eight low bits, including 32, 64 and 128, which have
        /// no named member.
        /// </summary>
        DFM_Full = 0xff,
    }
    #endregion
    
    #region Enum ERO_DIL_TYPE 
    /// <summary>
    /// The digits in the member names are not the values: ERO_DIL_3 is 0, ERO_DIL_4 is 1 and
    /// ERO_DIL_8 is 2.
    /// </summary>
    public enum ERO_DIL_TYPE {
        ERO_DIL_3 = 0,
        ERO_DIL_4 = 1,
        ERO_DIL_8 = 2,
    }
    #endregion
    
    #region Enum FILEOBJECTTYPE 
    [System.Runtime.InteropServices.GuidAttribute("A6891A8B-87DA-466D-AD2B-F737D2FD43EC")]
    public enum FILEOBJECTTYPE {
        FILEOBJECTTYPE_UNDEFINED = 0,
        FILEOBJECTTYPE_IMAGEFILE = 1,
        FILEOBJECTTYPE_DOCFILE = 2,
        FILEOBJECTTYPE_TEXTFILE = 3,
        FILEOBJECTTYPE_OTHER = 4,
    }
    #endregion
    
    #region Enum FILLAREA_FLAGS 
    /// <summary>
    /// The values are 0, 1 and 2 without FlagsAttribute; FILL_INSIDE is 0 and so is the default,
    /// and FILL_OUTSIDE | FILL_FLEXIBLEBPS gives 3, which has no name.
    /// </summary>
    public enum FILLAREA_FLAGS {
        FILL_INSIDE = 0,
        FILL_OUTSIDE = 1,
        FILL_FLEXIBLEBPS = 2,
    }
    #endregion
    
    #region Enum FILLINGMETHOD 
    public enum FILLINGMETHOD {
        FM_DEFAULT = 0,
        FM_OMNIFONT = 1,
        FM_DRAFTDOT9 = 2,
        FM_BARCODE = 3,
        FM_OMR = 4,
        FM_HANDPRINT = 5,
        FM_BRAILLE = 6,
        FM_DRAFTDOT24 = 7,
        FM_OCRA = 8,
        FM_OCRB = 9,
        FM_MICR = 10,
        FM_BARCODE2D = 11,
        FM_DOTDIGIT = 12,
        FM_DASHDIGIT = 13,
        FM_RESERVED_2 = 14,
        FM_CMC7 = 15,
        FM_NO_OCR = 16,
        /// <summary>
        /// FM_SIZE is 17, one above the highest other value, FM_NO_OCR at 16.
        /// </summary>
        FM_SIZE = 17,
    }
    #endregion
    
    #region Struct FINDTEXTCONTEXT 
    /// <summary>
    /// A C# struct has sequential layout by default, so the field order below is the order in
    /// memory when the struct is marshaled; reordering or inserting fields changes the native
    /// layout. ComVisible exposes the type to COM.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("D284F6C4-2AB9-4F72-A028-CA72FDC738F7")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public struct FINDTEXTCONTEXT {
        public int Page;
        
        public int Position;
        
        public int ValidLetters;
        
        /// <summary>
        /// ByValArray embeds 256 IPRORECT values inline in the structure instead of a pointer to an
        /// array. In a default-constructed FINDTEXTCONTEXT, Boxes is null until an array is
        /// assigned.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=256)]
        public Normenex.JalveRix.CSDK.IproPlus.IPRORECT[] Boxes;
        
        public int TextStart;
        
        public int TextLen;
        
        /// <summary>
        /// VariantBool marshals this field as a two-byte VARIANT_BOOL, where true is -1 and false
        /// is 0, not as a four-byte Win32 BOOL.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        public bool Fuzzy;
    }
    #endregion
    
    #region Enum FINDTEXTFLAG 
    /// <summary>
    /// Options combine by OR and FTF_DEFAULT is 0: for example FTF_WHOLEWORD | FTF_MATCHCASE is 3,
    /// and all four options together are 15.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("23FDE3EB-E0C1-4C7F-8A96-3C84D2D8472C")]
    [System.FlagsAttribute()]
    public enum FINDTEXTFLAG {
        FTF_DEFAULT = 0,
        FTF_WHOLEWORD = 1,
        FTF_MATCHCASE = 2,
        FTF_FUZZYMATCH = 4,
        FTF_BACKWARD = 8,
    }
    #endregion
    
    #region Enum FindTextAction 
    public enum FindTextAction {
        FT_HIGHLIGHT = 0,
        FT_STRIKEOUT = 1,
        FT_MARKFORREDACT = 2,
    }
    #endregion
    
    #region Enum HELPCALLER 
    [System.Runtime.InteropServices.GuidAttribute("B9D63ABB-658C-41da-B2C0-5BA91972A4D3")]
    public enum HELPCALLER {
        HLPC_WFA = 0,
        HLPC_WFW = 1,
        HLPC_TEC = 2,
        HLPC_IVC = 3,
        HLPC_TVC = 4,
        HLPC_DMC = 5,
        HLPC_SPC = 6,
        HLPC_CMC = 7,
    }
    #endregion
}

#region Class UserZoneMarshaler 
/// <summary>
/// Converts native IUserZone references into new managed UserZone wrappers.
/// </summary>
internal  class UserZoneMarshaler {
    
    /// <summary>
    /// The as cast yields null both for a null argument and for an object that is not an IUserZone,
    /// and in either case obj is returned as is. Each call builds a new wrapper, so two calls with
    /// the same interface give two distinct UserZone instances.
    /// </summary>
    public static object ObjectToObject(object obj) {
        Normenex.JalveRix.CSDK.IproPlus.IUserZone IUserZoneObj = (obj as Normenex.JalveRix.CSDK.IproPlus.IUserZone);
        if ((IUserZoneObj != null)) {
            return new Normenex.JalveRix.CSDK.IproPlus.UserZone(IUserZoneObj);
        }
        return obj;
    }
    
    /// <summary>
    /// Null maps to null; any other reference gets a new UserZone, so wrapper identity cannot be
    /// used to compare interfaces.
    /// </summary>
    public static Normenex.JalveRix.CSDK.IproPlus.UserZone InterfaceToClass(Normenex.JalveRix.CSDK.IproPlus.IUserZone pInterface) {
        if ((pInterface != null)) {
            return new Normenex.JalveRix.CSDK.IproPlus.UserZone(pInterface);
        }
        return null;
    }
}
#endregion

#region Class UserZoneUnmarshaler 
/// <summary>
/// Performs the reverse of UserZoneMarshaler, handing a wrapper's pInterface member back to code
/// that expects the interface.
/// </summary>
internal  class UserZoneUnmarshaler {
    
    /// <summary>
    /// Only a UserZone instance is replaced by its pInterface; null, a raw IUserZone or any other
    /// object is returned unchanged.
    /// </summary>
    public static object ObjectToObject(object obj) {
        Normenex.JalveRix.CSDK.IproPlus.UserZone UserZoneObj = (obj as Normenex.JalveRix.CSDK.IproPlus.UserZone);
        if ((UserZoneObj != null)) {
            return UserZoneObj.pInterface;
        }
        return obj;
    }
    
    /// <summary>
    /// Null maps to null; otherwise the result is whatever pInterface currently holds on the
    /// wrapper.
    /// </summary>
    public static Normenex.JalveRix.CSDK.IproPlus.IUserZone ClassToInterface(Normenex.JalveRix.CSDK.IproPlus.UserZone pClass) {
        if ((pClass != null)) {
            return pClass.pInterface;
        }
        return null;
    }
}
#endregion

#region Class VerticalDictionaryEnumerator 
/// <summary>
/// Adapts an inner enumerator so that IVerticalDictionary items come out as VerticalDictionary
/// wrappers, and releases the COM object behind the inner enumerator when disposed.
/// </summary>
internal  class VerticalDictionaryEnumerator : System.Collections.IEnumerator, System.IDisposable {
    
    /// <summary>
    /// The only state; every member delegates to this enumerator, and Dispose releases the COM
    /// object behind it.
    /// </summary>
    private System.Collections.IEnumerator pEnum;
    
    public VerticalDictionaryEnumerator(System.Collections.IEnumerator pEnumerator) {
        pEnum = pEnumerator;
    }
    
    /// <summary>
    /// A new wrapper is built on every read, so reading Current twice for the same item returns two
    /// different objects. Items that are not IVerticalDictionary, including null, are returned
    /// unchanged.
    /// </summary>
    public virtual object Current {
        get {
            object obj = pEnum.Current;
            Normenex.JalveRix.CSDK.IproPlus.IVerticalDictionary IVerticalDictionaryObj = (obj as Normenex.JalveRix.CSDK.IproPlus.IVerticalDictionary);
            if ((IVerticalDictionaryObj == null)) {
                return obj;
            }
            return new Normenex.JalveRix.CSDK.IproPlus.VerticalDictionary(IVerticalDictionaryObj);
        }
    }
    
    /// <summary>
    /// Passed straight to the inner enumerator; this class keeps no position of its own to reset.
    /// </summary>
    public virtual void Reset() {
        pEnum.Reset();
    }
    
    /// <summary>
    /// U1 marshals the result as a one-byte boolean when this method is called through interop.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    public virtual bool MoveNext() {
        return pEnum.MoveNext();
    }
    
    /// <summary>
    /// Performs the same release as Dispose(true): when the inner enumerator is a runtime
    /// ICustomAdapter, ReleaseComObject is called on the object it wraps.
    /// </summary>
    private  void ReleaseRef() {
        System.Runtime.InteropServices.ICustomAdapter ica = (pEnum  as System.Runtime.InteropServices.ICustomAdapter);
        if ((ica != null)) {
            System.Runtime.InteropServices.Marshal.ReleaseComObject(ica.GetUnderlyingObject());
        }
    }

    /// <summary>
    /// The release runs only when disposing is true. Enumerators that the runtime provides over COM
    /// enumerators implement ICustomAdapter, and GetUnderlyingObject returns the wrapped COM
    /// object; ReleaseComObject decrements its runtime-callable wrapper's count, and at zero the
    /// native object is released without waiting for garbage collection. A plain managed enumerator
    /// is not an adapter, so nothing is released.
    /// </summary>
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
        if (disposing) {
            System.Runtime.InteropServices.ICustomAdapter ica = (pEnum  as System.Runtime.InteropServices.ICustomAdapter);
            if ((ica != null)) {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(ica.GetUnderlyingObject());
            }
        }
    }
    
    /// <summary>
    /// A foreach loop over an enumerator that implements IDisposable calls this at the end of the
    /// loop, so the native enumerator is released even when the loop exits early.
    /// </summary>
    public void Dispose() {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }
}
#endregion

#region Class VerticalDictionaryMarshaler 
/// <summary>
/// Converts IVerticalDictionary references into VerticalDictionary wrappers, with the same null and
/// pass-through rules as UserZoneMarshaler.
/// </summary>
internal  class VerticalDictionaryMarshaler {
    
    public static object ObjectToObject(object obj) {
        Normenex.JalveRix.CSDK.IproPlus.IVerticalDictionary IVerticalDictionaryObj = (obj as Normenex.JalveRix.CSDK.IproPlus.IVerticalDictionary);
        if ((IVerticalDictionaryObj != null)) {
            return new Normenex.JalveRix.CSDK.IproPlus.VerticalDictionary(IVerticalDictionaryObj);
        }
        return obj;
    }
    
    public static Normenex.JalveRix.CSDK.IproPlus.VerticalDictionary InterfaceToClass(Normenex.JalveRix.CSDK.IproPlus.IVerticalDictionary pInterface) {
        if ((pInterface != null)) {
            return new Normenex.JalveRix.CSDK.IproPlus.VerticalDictionary(pInterface);
        }
        return null;
    }
}
#endregion

#region Class WFStepsMarshaler 
/// <summary>
/// Offers only InterfaceToClass: null stays null and any other IWFSteps reference gets a new
/// WFSteps wrapper.
/// </summary>
internal  class WFStepsMarshaler {
    
    public static Normenex.JalveRix.CSDK.IproPlus.WFSteps InterfaceToClass(Normenex.JalveRix.CSDK.IproPlus.IWFSteps pInterface) {
        if ((pInterface != null)) {
            return new Normenex.JalveRix.CSDK.IproPlus.WFSteps(pInterface);
        }
        return null;
    }
}
#endregion

#region Class WFObjectsMarshaler 
/// <summary>
/// Converts only in the interface-to-class direction, with null mapped to null and a new WFObjects
/// built on each call.
/// </summary>
internal  class WFObjectsMarshaler {
    
    public static Normenex.JalveRix.CSDK.IproPlus.WFObjects InterfaceToClass(Normenex.JalveRix.CSDK.IproPlus.IWFObjects pInterface) {
        if ((pInterface != null)) {
            return new Normenex.JalveRix.CSDK.IproPlus.WFObjects(pInterface);
        }
        return null;
    }
}
#endregion

#region Class WFInfoTagsMarshaler 
/// <summary>
/// Wraps an IWFInfoTags reference in a new WFInfoTags; there is no object-level conversion in this
/// class.
/// </summary>
internal  class WFInfoTagsMarshaler {
    
    public static Normenex.JalveRix.CSDK.IproPlus.WFInfoTags InterfaceToClass(Normenex.JalveRix.CSDK.IproPlus.IWFInfoTags pInterface) {
        if ((pInterface != null)) {
            return new Normenex.JalveRix.CSDK.IproPlus.WFInfoTags(pInterface);
        }
        return null;
    }
}
#endregion

#region Class WFStepMarshaler 
/// <summary>
/// ObjectToObject wraps an IWFStep and passes other objects through; InterfaceToClass maps null to
/// null. Both build a new WFStep on each call.
/// </summary>
internal  class WFStepMarshaler {
    
    public static object ObjectToObject(object obj) {
        Normenex.JalveRix.CSDK.IproPlus.IWFStep IWFStepObj = (obj as Normenex.JalveRix.CSDK.IproPlus.IWFStep);
        if ((IWFStepObj != null)) {
            return new Normenex.JalveRix.CSDK.IproPlus.WFStep(IWFStepObj);
        }
        return obj;
    }
    
    public static Normenex.JalveRix.CSDK.IproPlus.WFStep InterfaceToClass(Normenex.JalveRix.CSDK.IproPlus.IWFStep pInterface) {
        if ((pInterface != null)) {
            return new Normenex.JalveRix.CSDK.IproPlus.WFStep(pInterface);
        }
        return null;
    }
}
#endregion

#region Class WFObjectMarshaler 
/// <summary>
/// ObjectToObject wraps IWFObject items and leaves everything else unchanged; InterfaceToClass maps
/// null to null.
/// </summary>
internal  class WFObjectMarshaler {
    
    public static object ObjectToObject(object obj) {
        Normenex.JalveRix.CSDK.IproPlus.IWFObject IWFObjectObj = (obj as Normenex.JalveRix.CSDK.IproPlus.IWFObject);
        if ((IWFObjectObj != null)) {
            return new Normenex.JalveRix.CSDK.IproPlus.WFObject(IWFObjectObj);
        }
        return obj;
    }
    
    public static Normenex.JalveRix.CSDK.IproPlus.WFObject InterfaceToClass(Normenex.JalveRix.CSDK.IproPlus.IWFObject pInterface) {
        if ((pInterface != null)) {
            return new Normenex.JalveRix.CSDK.IproPlus.WFObject(pInterface);
        }
        return null;
    }
}
#endregion

#region Class WFProcInfoMarshaler 
/// <summary>
/// Builds a new WFProcInfo for each non-null IWFProcInfo and returns null for null.
/// </summary>
internal  class WFProcInfoMarshaler {
    
    public static Normenex.JalveRix.CSDK.IproPlus.WFProcInfo InterfaceToClass(Normenex.JalveRix.CSDK.IproPlus.IWFProcInfo pInterface) {
        if ((pInterface != null)) {
            return new Normenex.JalveRix.CSDK.IproPlus.WFProcInfo(pInterface);
        }
        return null;
    }
}
#endregion

#region Class WFProgressMarshaler 
/// <summary>
/// Builds a new WFProgress for each non-null IWFProgress and returns null for null.
/// </summary>
internal  class WFProgressMarshaler {
    
    public static Normenex.JalveRix.CSDK.IproPlus.WFProgress InterfaceToClass(Normenex.JalveRix.CSDK.IproPlus.IWFProgress pInterface) {
        if ((pInterface != null)) {
            return new Normenex.JalveRix.CSDK.IproPlus.WFProgress(pInterface);
        }
        return null;
    }
}
#endregion

#region Class WFInfoTagMarshaler 
/// <summary>
/// Uses the same rules as WFStepMarshaler, applied to IWFInfoTag and WFInfoTag.
/// </summary>
internal  class WFInfoTagMarshaler {
    
    public static object ObjectToObject(object obj) {
        Normenex.JalveRix.CSDK.IproPlus.IWFInfoTag IWFInfoTagObj = (obj as Normenex.JalveRix.CSDK.IproPlus.IWFInfoTag);
        if ((IWFInfoTagObj != null)) {
            return new Normenex.JalveRix.CSDK.IproPlus.WFInfoTag(IWFInfoTagObj);
        }
        return obj;
    }
    
    public static Normenex.JalveRix.CSDK.IproPlus.WFInfoTag InterfaceToClass(Normenex.JalveRix.CSDK.IproPlus.IWFInfoTag pInterface) {
        if ((pInterface != null)) {
            return new Normenex.JalveRix.CSDK.IproPlus.WFInfoTag(pInterface);
        }
        return null;
    }
}
#endregion

#region Class WFInfoTagEnumerator 
/// <summary>
/// Follows the same pattern as VerticalDictionaryEnumerator but wraps IWFInfoTag items in
/// WFInfoTag.
/// </summary>
internal  class WFInfoTagEnumerator : System.Collections.IEnumerator, System.IDisposable {
    
    private System.Collections.IEnumerator pEnum;
    
    public WFInfoTagEnumerator(System.Collections.IEnumerator pEnumerator) {
        pEnum = pEnumerator;
    }
    
    /// <summary>
    /// A fresh WFInfoTag is created on every read; non-matching items and null pass through.
    /// </summary>
    public virtual object Current {
        get {
            object obj = pEnum.Current;
            Normenex.JalveRix.CSDK.IproPlus.IWFInfoTag IWFInfoTagObj = (obj as Normenex.JalveRix.CSDK.IproPlus.IWFInfoTag);
            if ((IWFInfoTagObj == null)) {
                return obj;
            }
            return new Normenex.JalveRix.CSDK.IproPlus.WFInfoTag(IWFInfoTagObj);
        }
    }
    
    public virtual void Reset() {
        pEnum.Reset();
    }
    
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    public virtual bool MoveNext() {
        return pEnum.MoveNext();
    }
    
    private  void ReleaseRef() {
        System.Runtime.InteropServices.ICustomAdapter ica = (pEnum  as System.Runtime.InteropServices.ICustomAdapter);
        if ((ica != null)) {
            System.Runtime.InteropServices.Marshal.ReleaseComObject(ica.GetUnderlyingObject());
        }
    }

    /// <summary>
    /// When disposing, releases the COM object behind the inner enumerator if that enumerator is a
    /// runtime adapter; otherwise nothing happens.
    /// </summary>
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
        if (disposing) {
            System.Runtime.InteropServices.ICustomAdapter ica = (pEnum  as System.Runtime.InteropServices.ICustomAdapter);
            if ((ica != null)) {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(ica.GetUnderlyingObject());
            }
        }
    }
    
    public void Dispose() {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }
}
#endregion

#region Class WFObjectEnumerator 
/// <summary>
/// Follows the same pattern as VerticalDictionaryEnumerator but wraps IWFObject items in WFObject.
/// </summary>
internal  class WFObjectEnumerator : System.Collections.IEnumerator, System.IDisposable {
    
    private System.Collections.IEnumerator pEnum;
    
    public WFObjectEnumerator(System.Collections.IEnumerator pEnumerator) {
        pEnum = pEnumerator;
    }
    
    /// <summary>
    /// A fresh WFObject is created on every read; other items are returned as they are.
    /// </summary>
    public virtual object Current {
        get {
            object obj = pEnum.Current;
            Normenex.JalveRix.CSDK.IproPlus.IWFObject IWFObjectObj = (obj as Normenex.JalveRix.CSDK.IproPlus.IWFObject);
            if ((IWFObjectObj == null)) {
                return obj;
            }
            return new Normenex.JalveRix.CSDK.IproPlus.WFObject(IWFObjectObj);
        }
    }
    
    public virtual void Reset() {
        pEnum.Reset();
    }
    
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    public virtual bool MoveNext() {
        return pEnum.MoveNext();
    }
    
    private  void ReleaseRef() {
        System.Runtime.InteropServices.ICustomAdapter ica = (pEnum  as System.Runtime.InteropServices.ICustomAdapter);
        if ((ica != null)) {
            System.Runtime.InteropServices.Marshal.ReleaseComObject(ica.GetUnderlyingObject());
        }
    }

    /// <summary>
    /// When disposing, releases the COM object behind an adapter-based inner enumerator; after this
    /// the enumerator should not be advanced again.
    /// </summary>
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
        if (disposing) {
            System.Runtime.InteropServices.ICustomAdapter ica = (pEnum  as System.Runtime.InteropServices.ICustomAdapter);
            if ((ica != null)) {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(ica.GetUnderlyingObject());
            }
        }
    }
    
    public void Dispose() {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }
}
#endregion

#region Class WFStepEnumerator 
/// <summary>
/// Follows the same pattern as VerticalDictionaryEnumerator but wraps IWFStep items in WFStep.
/// </summary>
internal  class WFStepEnumerator : System.Collections.IEnumerator, System.IDisposable {
    
    private System.Collections.IEnumerator pEnum;
    
    public WFStepEnumerator(System.Collections.IEnumerator pEnumerator) {
        pEnum = pEnumerator;
    }
    
    /// <summary>
    /// A fresh WFStep is created on every read; other items are returned as they are.
    /// </summary>
    public virtual object Current {
        get {
            object obj = pEnum.Current;
            Normenex.JalveRix.CSDK.IproPlus.IWFStep IWFStepObj = (obj as Normenex.JalveRix.CSDK.IproPlus.IWFStep);
            if ((IWFStepObj == null)) {
                return obj;
            }
            return new Normenex.JalveRix.CSDK.IproPlus.WFStep(IWFStepObj);
        }
    }
    
    public virtual void Reset() {
        pEnum.Reset();
    }
    
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    public virtual bool MoveNext() {
        return pEnum.MoveNext();
    }
    
    private  void ReleaseRef() {
        System.Runtime.InteropServices.ICustomAdapter ica = (pEnum  as System.Runtime.InteropServices.ICustomAdapter);
        if ((ica != null)) {
            System.Runtime.InteropServices.Marshal.ReleaseComObject(ica.GetUnderlyingObject());
        }
    }

    /// <summary>
    /// When disposing, releases the COM object behind an adapter-based inner enumerator, in the
    /// same way as the other enumerators.
    /// </summary>
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
        if (disposing) {
            System.Runtime.InteropServices.ICustomAdapter ica = (pEnum  as System.Runtime.InteropServices.ICustomAdapter);
            if ((ica != null)) {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(ica.GetUnderlyingObject());
            }
        }
    }
    
    public void Dispose() {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }
}
#endregion

internal  class Module1 {
    
    /// <summary>
    /// FixedAddressValueType keeps this static int at one fixed memory address for its whole
    /// lifetime, so a native pointer to it stays valid while the field is in use.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static int PinnedFlag;
}
