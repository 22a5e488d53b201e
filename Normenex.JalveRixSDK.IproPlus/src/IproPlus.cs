/*
 * Declares integer-backed enums and two structs laid out in sequence for scanning, settings
 * storage, PDF output and workflow control; there are no methods and no shared state. The
 * capability enums pair single bit flags with _CAP style masks built from those bits, so a caller
 * ANDs a reported capability word with a mask to isolate one group of bits. The plain enums depend
 * on their numeric values, so reordering members or inserting new ones in the middle changes the
 * numbers that cross the interop boundary.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Normenex.JalveRix.CSDK.IproPlus
{
  /// <summary>
  /// The low nine bits select image types, and RSDII_CAP = 0x01ff masks exactly BW (0x1) through
  /// AUTO (0x100). RSDII_CAPPIX = 0xf000 is the union of PACKED, BYTES, LINES and PAGES (0x1000 +
  /// 0x2000 + 0x4000 + 0x8000). For example, a reported 0x100A masked with RSDII_CAP gives 0x000A,
  /// which is GRAY8 plus HT, while masking it with RSDII_CAPPIX gives 0x1000, which is PACKED.
  /// </summary>
  [Flags]
  public enum RSDII : int // RSDII_
  {
    RSDII_CAPPIX = 0xf000, // Dummy for DIP
    RSDII_CAP = 0x01ff,
    RSDII_PAGES = 0x8000, // Unsupported
    RSDII_LINES = 0x4000, // Unsupported
    RSDII_BYTES = 0x2000, // Unsupported
    RSDII_PACKED = 0x1000, // Output supports no nonpacked images -> crash!
    RSDII_AUTO = 0x0100, // Scanner automatically determines correct mode
    RSDII_COLOR8 = 0x0080, // 8bpp color image
    RSDII_COLOR4 = 0x0040, // 4bpp color image
    RSDII_COLORHT = 0x0020, // Color image with halftoning
    RSDII_COLOR1 = 0x0010, // 1bpp color image
    RSDII_GRAY8 = 0x0008, // 8bpp grayscale image
    RSDII_GRAY4 = 0x0004, // 4bpp grayscale image
    RSDII_HT = 0x0002, // Black and white image with halftoning
    RSDII_BW = 0x0001,  // 1bpp black and white image
  }

  /// <summary>
  /// RSDLC_CAP names members declared after it, which C# resolves regardless of order; it evaluates
  /// to 0x7F, the OR of the seven light-source bits 0x01 through 0x40.
  /// </summary>
  [Flags]
  public enum RSDLC : int // RSDLC_
  {
    RSDLC_CAP = RSDLC_RED | RSDLC_GREEN | RSDLC_BLUE | RSDLC_WHITE | RSDLC_CYAN | RSDLC_MAGENTA | RSDLC_YELLOW,
    RSDLC_YELLOW = 0x40, // Yellow light source
    RSDLC_MAGENTA = 0x20, // Magenta light source
    RSDLC_CYAN = 0x10, // Cyan light source
    RSDLC_BLUE = 0x08, // Blue light source
    RSDLC_GREEN = 0x04, // Green light source
    RSDLC_RED = 0x02, // Red light source
    RSDLC_WHITE = 0x01, // White light source
  }

  /// <summary>
  /// RSDOR_CAP evaluates to 0x1F, covering NORMAL (0x01) through ROTATE270 (0x10). Each rotation
  /// has its own bit, so a device value of 0x0D advertises normal output plus 90 and 180 degree
  /// rotation.
  /// </summary>
  [Flags]
  public enum RSDOR : int // RSDOR_
  {
    RSDOR_CAP = RSDOR_NORMAL | RSDOR_MIRROR | RSDOR_ROTATE90 | RSDOR_ROTATE180 | RSDOR_ROTATE270,
    RSDOR_ROTATE270 = 0x10, // Device rotates the image by 270 degrees
    RSDOR_ROTATE180 = 0x08, // Device rotates the image by 180 degrees
    RSDOR_ROTATE90 = 0x04, // Device rotates the image by 90 degrees
    RSDOR_MIRROR = 0x02, // Device mirrors the image
    RSDOR_NORMAL = 0x01, // Image is output normally
  }

  /// <summary>
  /// Not marked Flags, because the two values are alternatives; 0 names no member.
  /// </summary>
  public enum RSDPO : int // RSDPO_
  {
    RSDPO_LANDSCAPE = 0x02, // Landscape
    RSDPO_PORTRAIT = 0x01, // Portrait
  }

  /// <summary>
  /// Real paper sizes start at 0, and each ISO series occupies a consecutive block, so a size
  /// equals its block base plus its number. A0 starts at 0, B0 at 9 and C0 at 18, which gives B5 =
  /// 9 + 5 = 14 and C4 = 18 + 4 = 22. The negative values are the special selections.
  /// </summary>
  public enum RSDPP : int // RSDPP_
  {
    RSDPP_LAST = RSDPP_BCHECK, // Last item (i.e. RSDPP_BCHECK)
    RSDPP_BCHECK = 66, // Bank Check
    RSDPP_PCHECK = 65, // Personal Check
    RSDPP_USCHECK = 64, // US Check
    RSDPP_JBCARD = 63, // Japanese Business Card
    RSDPP_BCARD = 62, // Business Card
    RSDPP_USBCARD = 61, // US Business Card
    RSDPP_COUPON = 60, // Coupon
    RSDPP_COM14 = 59, // #14
    RSDPP_COM12 = 58, // #12
    RSDPP_COM11 = 57, // #11
    RSDPP_COM10 = 56, // #10
    RSDPP_COM9 = 55, // #9
    RSDPP_MONARCH = 54, // Monarch
    RSDPP_PERSONAL = 53, // Personal
    RSDPP_DLETTER = 52, // Japanese D Letter
    RSDPP_TABLOID = 51, // Tabloid
    RSDPP_LEDGER = 50, // Ledger
    RSDPP_LEGAL = 49, // Legal
    RSDPP_FOLIO = 48, // Folio
    RSDPP_LETTER = 47, // Letter
    RSDPP_EXECUTIVE = 46, // Executive
    RSDPP_INVOICE = 45, // Invoice
    RSDPP_STATEMENT = 44, // Statement
    RSDPP_E = 43,
    RSDPP_D = 42,
    RSDPP_C = 41,
    RSDPP_B = 40,
    RSDPP_A = 39,
    RSDPP_B8JIS = 38, // Japanese Industrial Standard
    RSDPP_B7JIS = 37, // JIS
    RSDPP_B6JIS = 36, // JIS
    RSDPP_B5JIS = 35, // JIS
    RSDPP_B4JIS = 34, // JIS
    RSDPP_B3JIS = 33, // JIS
    RSDPP_B2JIS = 32, // JIS
    RSDPP_B1JIS = 31, // JIS
    RSDPP_B0JIS = 30, // JIS
    RSDPP_DL = 29, // European envelope
    RSDPP_C76 = 28, // ISO
    RSDPP_C65 = 27, // ISO
    RSDPP_C8 = 26, // ISO
    RSDPP_C7 = 25, // ISO
    RSDPP_C6 = 24, // ISO
    RSDPP_C5 = 23, // ISO
    RSDPP_C4 = 22, // ISO
    RSDPP_C3 = 21, // ISO
    RSDPP_C2 = 20, // ISO
    RSDPP_C1 = 19, // ISO
    RSDPP_C0 = 18, // ISO
    RSDPP_B8 = 17, // ISO
    RSDPP_B7 = 16, // ISO
    RSDPP_B6 = 15, // ISO
    RSDPP_B5 = 14, // ISO
    RSDPP_B4 = 13, // ISO
    RSDPP_B3 = 12, // ISO
    RSDPP_B2 = 11, // ISO
    RSDPP_B1 = 10, // ISO
    RSDPP_B0 = 9, // ISO
    RSDPP_A8 = 8, // ISO
    RSDPP_A7 = 7, // ISO
    RSDPP_A6 = 6, // ISO
    RSDPP_A5 = 5, // ISO
    RSDPP_A4 = 4, // ISO
    RSDPP_A3 = 3, // ISO
    RSDPP_A2 = 2, // ISO
    RSDPP_A1 = 1, // ISO
    RSDPP_A0 = 0, // ISO
    /// <summary>
    /// RSDPP_FIRST and RSDPP_MIXED share -4, so converting -4 back to a name can yield either one.
    /// </summary>
    RSDPP_FIRST = -4, // First (i.e. RSDPP_MIXED) (do not use directly)
    RSDPP_MIXED = -4, // Mixed documents (do not use directly)
    RSDPP_AUTO = -3, // Auto size detection (do not use directly)
    RSDPP_CUSTOM = -2, // Custom size (do not use directly)
    RSDPP_SCNMAX = -1, // Maximum bed size (do not use directly)
  }

  /// <summary>
  /// Paper-source capabilities sit in bits 0 to 5, ADF option bits in 8 to 12 and ADF actions in 13
  /// to 16. RSDPS_CAP is 0x3F, RSDPS_CAPAD is 0x14 (ADF plus ADF_AUTO) and RSDPS_CAPTR is 0x28
  /// (TRANSP plus TRANSP_AUTO). RSDPS_CAPLD = 0x0300 covers AUTOLOAD and SCANAHEAD, and RSDPS_ACT =
  /// 0xE000 covers PRELOAD, UNLOAD and RELOAD.
  /// </summary>
  [Flags]
  public enum RSDPS : int // RSDPS_
  {
    RSDPS_ACT = 0xE000, // State of the ADF (loaded/empty)
    RSDPS_CAPLD = 0x0300, // which ADF loading mode is supported?
    RSDPS_CAPTR = RSDPS_TRANSP | RSDPS_TRANSP_AUTO,
    RSDPS_CAPAD = RSDPS_ADF | RSDPS_ADF_AUTO,
    RSDPS_CAP = RSDPS_CAMERA | RSDPS_FLATBED | RSDPS_SHEETFEED | RSDPS_TRANSP | RSDPS_TRANSP_AUTO | RSDPS_ADF | RSDPS_ADF_AUTO,
    RSDPS_ADF_RELOAD = (1 << 15), // ADF feeder is reloaded (after calling RSDhPaperStb() with RSDPSADF_UNLOAD)
    RSDPS_ADF_UNLOAD = (1 << 14), // Trigger ADF unloading
    RSDPS_ADF_PRELOAD = (1 << 13), // Trigger ADF preloading (emptying to internal input tray)
    RSDPS_ADFSTAT_AFTERSCAN = (1 << 12), // Get ADF status AFTER last scan (default is status BEFORE first scan)
    RSDPS_ADF_JOBSEPARATOR = (1 << 11), // If enabled: insert a blank page between two jobs (only in RSM)
    RSDPS_ADF_REVERSEORDER = (1 << 10), // If enabled: document will be ejected in reverse order (only in RSM)
    /// <summary>
    /// This flag is bit 16 (0x10000), which lies outside both RSDPS_ACT and RSDPS_CAPLD, so neither
    /// mask picks it up.
    /// </summary>
    RSDPS_ADF_SCANAHEAD_PAUSE = (1 << 16), // Interrupting Scan Ahead
    RSDPS_ADF_SCANAHEAD = (1 << 9), // If enabled: Scan Ahead
    RSDPS_ADF_AUTOLOAD = (1 << 8), // By default automatic document loading is enabled. To change behaviour to manual document loading use this flag
    RSDPS_TRANSP = (1 << 5), // Transparency unit
    RSDPS_ADF = (1 << 4), // Automatic Document Feeder
    RSDPS_TRANSP_AUTO = (1 << 3), // Automatic Transparency detection loading
    RSDPS_ADF_AUTO = (1 << 2), // Automatic ADF detection loading
    RSDPS_SHEETFEED = (1 << 1), // Sheet-feed scanner
    RSDPS_FLATBED = (1 << 0), // Flatbed (i.e. pulls the sheet before starting scanning)
    /// <summary>
    /// Zero cannot be found by a bit test: (value &amp; RSDPS_CAMERA) is always 0, and
    /// Enum.HasFlag(RSDPS_CAMERA) returns true for every value. A value equals RSDPS_CAMERA only
    /// when none of the other RSDPS_CAP bits are set.
    /// </summary>
    RSDPS_CAMERA = (0 << 0)  // Camera device
  }

  /// <summary>
  /// Each resolution gets the next bit in ascending dpi order, and the bit is not proportional to
  /// the dpi, so converting between them takes a lookup. For example, 300 dpi is bit 5 (0x20) and
  /// 1200 dpi is bit 10 (0x400). RSDRS_CAP is 0x1FFFF, covering bits 0 to 16.
  /// </summary>
  [Flags]
  public enum RSDRS : int // RSDRS_
  {
    RSDRS_CAP = RSDRS_75 | RSDRS_100 | RSDRS_150 | RSDRS_200 | RSDRS_240 | RSDRS_300 |
          RSDRS_400 | RSDRS_500 | RSDRS_600 | RSDRS_800 | RSDRS_1200 | RSDRS_1600 | RSDRS_2400 |
          RSDRS_3200 | RSDRS_4800 | RSDRS_6400 | RSDRS_9600,
    RSDRS_9600 = (1 << 16), // 9600 dpi
    RSDRS_6400 = (1 << 15), // 6400 dpi
    RSDRS_4800 = (1 << 14), // 4800 dpi
    RSDRS_3200 = (1 << 13), // 3200 dpi
    RSDRS_2400 = (1 << 12), // 2400 dpi
    RSDRS_1600 = (1 << 11), // 1600 dpi
    RSDRS_1200 = (1 << 10), // 1200 dpi
    RSDRS_800 = (1 << 9),  //  800 dpi
    RSDRS_600 = (1 << 8), //  600 dpi
    RSDRS_500 = (1 << 7), //  500 dpi
    RSDRS_400 = (1 << 6), //  400 dpi
    RSDRS_300 = (1 << 5), //  300 dpi
    RSDRS_240 = (1 << 4), //  240 dpi
    RSDRS_200 = (1 << 3), //  200 dpi
    RSDRS_150 = (1 << 2), //  150 dpi
    RSDRS_100 = (1 << 1), //  100 dpi
    RSDRS_75 = (1 << 0)  //   75 dpi
  }

  /// <summary>
  /// RSDST_CAP is 0x001, the immediate-transfer bit. RSDST_CAPUI is 0xF0, the four UI bits 4 to 7.
  /// RSDST_CAPTR is 0x700, the native, memory and file transfer bits 8 to 10.
  /// </summary>
  [Flags]
  public enum RSDST : int // RSDST_
  {
    RSDST_CAPTR = RSDST_NATIVE | RSDST_MEMORY | RSDST_FILE,
    RSDST_CAPUI = RSDST_UI_SHOW | RSDST_UI_HIDE | RSDST_UI_ONCE | RSDST_UI_KEEP,
    RSDST_CAP = RSDST_IMMEDIATE,
    RSDST_FILE = (1 << 10), // Scanner supports File transfer
    RSDST_MEMORY = (1 << 9), // Scanner supports Memory transfer
    RSDST_NATIVE = (1 << 8), // Scanner supports Native transfer (image file)
    RSDST_UI_KEEP = (1 << 7), // Keep user interface visible
    RSDST_UI_ONCE = (1 << 6), // Hide UI for second scan
    RSDST_UI_HIDE = (1 << 5), // Hide user interface
    /// <summary>
    /// RSDST_UI_NEVER equals RSDST_UI_HIDE, and RSDST_UI_ALWAYS equals RSDST_UI_SHOW. A stored
    /// value cannot tell the members of each pair apart, and a name lookup may return either one.
    /// </summary>
    RSDST_UI_NEVER = (1 << 5), // Do not show UI ever
    RSDST_UI_SHOW = (1 << 4), // Show user interface
    RSDST_UI_ALWAYS = (1 << 4), // Always show UI
    RSDST_IMMEDIATE = (1 << 0)  // Transfer/Scan Method to Immediate
  }

  [Flags]
  public enum RSDWZ : int // RSDWZ_
  {
    /// <summary>
    /// 0x80000000 exceeds int.MaxValue, so the int-backed enum needs the unchecked cast. The result
    /// is the sign bit, int.MinValue, which makes any combination containing this flag negative.
    /// </summary>
    RSDWZ_OLD_WIZARD = unchecked((int)0x80000000),  // Reserved for internal use (old rsWizard.exe)
    RSDWZ_REMOTE = 0x1000,        // Running on remote scanning server (use RSDlgRemote lib)
    RSDWZ_SAVE_RSDII = 0x0800,    // Save RSDII and RevID info on startup
    RSDWZ_DONTSAVE_INIFILE = 0x0400, // Do not save ini file
    RSDWZ_SET_DEFAULT = 0x0200,     // Reset scanner to default settings
    RSDWZ_ADDITIONALTESTS = 0x0100, // Perform additional tests
    RSDWZ_BASICTEST = 0x0080,     // Perform basic test only
    RSDWZ_NOTESTS = 0x0040,       // Perform no test at all
    RSDWZ_NOHINTEDITOR = 0x0020,  // No need to call hint editor to set on-screen texts
    RSDWZ_STISELECT = 0x0010,     // Select TWAIN device from Windows dialog
    RSDWZ_NOSAFEMODE = 0x0008,    // Disable safe mode
    RSDWZ_SILENT_FORCED = 0x0004, // Reset ini file to defaults
    RSDWZ_SILENT = 0x0002,        // Do not show infos, just test batch scan (for install scripts)
    RSDWZ_TOPMOST = 0x0001        // Show pre-scan directions always on top
  }

  /// <summary>
  /// Sequential layout keeps Size and then Orientation as two consecutive 4-byte integers, 8 bytes
  /// in all, so the field order must stay as it is. A default instance has Size 0, which is
  /// RSDPP_A0, and Orientation 0, which matches no RSDPO member.
  /// </summary>
  [Guid("06C1A81D-EBD5-434E-A5F5-98E22A087E24"), StructLayout(LayoutKind.Sequential)]
  [ComVisible(true)]
  public struct RSDSUPPORTEDPAPER
  {
    public RSDPP Size;
    public RSDPO Orientation;
  }

  /// <summary>
  /// Members take implicit values 0 to 4 in declaration order, so inserting a member before
  /// RP_UNRECOGNIZED renumbers every member after it.
  /// </summary>
  [Guid("ccbde9df-c643-4991-858a-7352c77a9ccc")] // RUNPAGE
  public enum RUNPAGE : int
  {
    RP_ALL, // All pages
    RP_SELECT, // Selected pages
    RP_ACTIVE, // Current page
    RP_RECOGNIZED, // All already recognized pages
    RP_UNRECOGNIZED // All pages which are not yet recognized
  }

  [Guid("B8913739-7E36-4635-90BF-AA3449E693D8")] // SCCFG_LOC
  public enum SCCFG_LOC : int // eConfigLocation
  {
    SCCFG_APPDATA,
    SCCFG_ALLUSER,
    SCCFG_INSTALL
  }

  /// <summary>
  /// Several masks overlap single bits. STSFLG_RESERVED (0x1A0) is CLONEDBIT, STAYINPENDING and
  /// USER together, STSFLG_CLONED (0x120) is CLONEDBIT plus USER, and STSFLG_NOTSESSIONSAFE shares
  /// 0x08 with STSFLG_GLOBAL. A value of 0x20 therefore touches STSFLG_CLONED without containing
  /// all of it, so the result of a test against these masks depends on whether any bit or every bit
  /// must match.
  /// </summary>
  [Flags]
  public enum STSAPICONSTANTS : int
  {
    STSFLG_RESERVED = 0x1A0, // Reserved bits
    STSFLG_CLONED = 0x120, // Reject records which are cloned
    STSFLG_NOTSESSIONSAFE = 0x08, // Reject records which are temporary (STSFLG_TEMPORARY)
    STSFLG_SLINK = 0x400, // Reject records which are a soft link
    STSFLG_DONTSETTODEFAULT = 0x200, // Do not reset parameter to default during DeleteASID()
    STSFLG_CLONEDBIT = 0x100, // Lowest flag which contains cloned state
    STSFLG_STAYINPENDING = 0x80, // Parameter goes into pending mode during next commit
    STSFLG_BITFIELD = 0x40, // The datatype of this parameter is a bitfield
    STSFLG_USER = 0x20, // Only visible for current user
    STSFLG_ENCRYPT = 0x10, // Data of this parameter is encrypted
    STSFLG_GLOBAL = 0x08, // Parameter is valid for current user AND others, meaning STSFLG_USER was reset
    STSFLG_DONTSAVE = 0x04, // Parameter will not be saved into ini file
    STSFLG_INFO = 0x02, // Parameter is read only (can be used for static parameter descriptions)
    STSFLG_HIDDEN = 0x01, // Parameter is hidden (and can only be displayed by STSEnumAllParameters())
    /// <summary>
    /// Zero means no flag bits are set, so masking cannot detect this member.
    /// </summary>
    STSFLG_DEFAULT = 0x00  // Regular parameter setting
  }

  /// <summary>
  /// Implicit values run from 0 to 12. The scalar types come first (STS_ENUM 1 through STS_USTRING
  /// 6), the array forms take 7 to 10, and STS_SET and STS_REF take 11 and 12.
  /// </summary>
  public enum STSTYPES : int
  {
    STS_UNDEFINED,
    STS_ENUM,
    STS_INT,
    STS_DOUBLE,
    STS_BOOL,
    STS_STRING,
    STS_USTRING,
    STS_ARRAY_INT,
    STS_ARRAY_DOUBLE,
    STS_ARRAY_ENUM,
    STS_ARRAY_BOOL,
    STS_SET,
    STS_REF
  }

  public enum TColorQValues : int
  {
    R2ID_PDFCOLORQUALITY_MIN = 0,
    R2ID_PDFCOLORQUALITY_GOOD = 1,
    R2ID_PDFCOLORQUALITY_LOSLESS = 2
  }

	public enum TMRCTypeValues : int
	{
    R2ID_PDFMRC_NO      = 0,
    R2ID_PDFMRC_MIN     = 1,
    R2ID_PDFMRC_GOOD    = 2,
    R2ID_PDFMRC_LOSLESS = 3,
    R2ID_PDFMRC_LEVEL   = 4
	}

  /// <summary>
  /// The values do not follow PDF version order. R2ID_PDF15 is 2 and R2ID_PDF10 is 7, while
  /// R2ID_PDF16 is 9 and R2ID_PDF17 is 10, so numeric comparison does not rank versions. R2ID_PDFA
  /// is an alias of R2ID_PDFA1B at 8.
  /// </summary>
  public enum TPDFCompatibTypeValues : int
  {
    R2ID_FORCESIZE   = 0,
    R2ID_FORCEQUALITY = 1,
    R2ID_PDF15 = 2,
    R2ID_PDF14 = 3,
    R2ID_PDF13 = 4,
    R2ID_PDF12 = 5,
    R2ID_PDF11 = 6,
    R2ID_PDF10 = 7,
    R2ID_PDFA1B = 8,
    R2ID_PDFA = R2ID_PDFA1B,
    R2ID_PDF16 = 9,
    R2ID_PDF17 = 10,
    R2ID_PDFA2B = 11,
    R2ID_PDFA2U = 12,
    R2ID_PDFA1A = 13,
    R2ID_PDFA2A = 14,
    R2ID_PDFA3B = 15,
    R2ID_PDFA3U = 16,
    R2ID_PDFA3A = 17
  }

  public enum TPDFSecurityValues : int
  {
    R2ID_PDFSECURITYNONE = 0,
    R2ID_PDFSECURITY40BITS = 1,
    R2ID_PDFSECURITY128BITS = 2,
    R2ID_PDFSECURITYAES = 3,
    R2ID_PDFSECURITYAES256 = 4,
    R2ID_PDFSECURITYAES256X = 5
  }

  public enum TSignatureTypevalues : int
  {
    R2ID_SIGTYPENONE = 0,
    R2ID_SIGTYPEPPKLITE = 1,
    R2ID_SIGTYPEVERISIGN = 2
  }

  public enum TWriteIndex : int // formatter OPTION flags (NOT frame flags!)
  {
    HWI_NO = 0,   // No indexes are written to pdf file.
    HWI_SIMPLE = 1, // Only index of textflows are written to pdf file. The index of table cell texts are written too.
    HWI_FRAME = 2   // The own indexes are written for each frame in pdf file.
  }

  /// <summary>
  /// Implicit values run from 0 to 3 in declaration order.
  /// </summary>
  public enum UDSAVESTYLE : int // EUDSAVESTYLE
  {
    UDSS_INTERNAL,
    UDSS_ORIGINAL,
    UDSS_TEXT,
    UDSS_UNICODE_TEXT
  }

  /// <summary>
  /// IVM_SIZE (5) equals the number of members before it, so it is a count rather than a mode.
  /// </summary>
  [Guid("283A1A99-D3DA-4077-8316-52C90793BCF3")] //UISTEP_IVMODE
  public enum UISTEP_IVMODE : int
  {
    IVM_UNKNOWN,
    IVM_MPROC_THIS,
    IVM_CANCEL_THIS,
    IVM_MPROC_ALL,
    IVM_CANCEL_ALL,
    IVM_SIZE
  }

  /// <summary>
  /// Without an access modifier this enum is internal to its assembly and has int as its underlying
  /// type. Its members run from URT_NONE at 0 to URT_DELETEALLTABLELINE at 21.
  /// </summary>
  [Guid("28031955-AE8C-4BF4-BA02-A90D6113BE23")]
  enum UNDOREDOTYPE // this type is only internal!
  {// for documentation see URedoUndoStructures.h
    URT_NONE,
    URT_REMOVEPAGE,
    URT_MOVEPAGE,
    URT_INSERTPAGE,
    URT_FINDADDITIONALZONES,
    URT_DELETEZONE,
    URT_FORMATTERCMD,
    URT_CHANGETABLELINE,
    URT_ZONESHAPECHANGE,
    URT_CONTENTCHANGE,
    URT_ZONETYPECHANGE,
    URT_NEWZONE,
    URT_ADDRECT,
    URT_SUBRECT,
    URT_NEWHORIZONTALTABLELINE,
    URT_NEWVERTICALTABLELINE,
    URT_MOVEHORIZONTALTABLELINE,
    URT_MOVEVERTICALTABLELINE,
    URT_DELETEHORIZONTALTABLELINE,
    URT_DELETEVERTICALTABLELINE,
    URT_DELETEALLTABLELINEREMOVECELLS,
    URT_DELETEALLTABLELINE
  }

  /// <summary>
  /// WFES_SIZE (11) counts the eleven states before it, 0 to 10, rather than naming a state.
  /// </summary>
  [Guid("84BA0DAF-CDCE-4673-9BBC-EF9458237D86")] // WFEXEC_STATE
  public enum WFEXEC_STATE : int
  {
    WFES_UNKNOWN,
    WFES_INVALIDWF,
    WFES_INACTIVE,
    WFES_ACTIVE,
    WFES_PAUSED,
    WFES_STOPPED,
    WFES_CANCELLED,
    WFES_CANCELLING,
    WFES_PAUSING,
    WFES_WAITINGFORUSER,
    WFES_FAILURE,
    WFES_SIZE
  }

  /// <summary>
  /// WO_SIZE (3) is the count of the origins before it.
  /// </summary>
  [Guid("87271588-6530-487F-9DC6-542D434B80BE")] // WFORIGIN
  public enum WFORIGIN : int
  {
    WO_UNKNOWN,
    WO_USERDEFINED,
    WO_INSTANT,
    WO_SIZE
  }

  /// <summary>
  /// Name marshals as a BSTR, and Value, an Object marked UnmanagedType.Struct, marshals as a
  /// VARIANT. Value is therefore limited to types the marshaler can convert to a VARIANT, and
  /// sequential layout keeps Name first.
  /// </summary>
  [Guid("7562BB6D-7FD5-4EE9-ABFA-2BEFBA993D4D")]
  [StructLayout(LayoutKind.Sequential)]
  [ComVisible(true)]
  public struct WFPARAMETER
  {
    [MarshalAs(UnmanagedType.BStr)]
    public String Name;
    [MarshalAs(UnmanagedType.Struct)]
    public Object Value;
  }

  /// <summary>
  /// WPM_SIZE (4) is the count of the modes before it.
  /// </summary>
  [Guid("BFBF7152-87FB-49A0-8B41-E75F0C3BCA84")] // WFPROCMODE
  public enum WFPROCMODE : int
  {
    WPM_UNKNOWN,
    WPM_FLAT_MODE,
    WPM_REAL_MODE,
    WPM_LINEAR_MODE,
    WPM_SIZE
  }

  /// <summary>
  /// WFS_ALL is 7, the three severity bits together. WFS_UNKNOWN is 0, so masking any severity with
  /// it gives 0.
  /// </summary>
  [Flags]
  [Guid("2EB7E54C-1F8E-4060-81AA-BA1B285F239C")] // WFSEVERITY
  public enum WFSEVERITY : int
  {
    WFS_UNKNOWN = 0,
    WFS_INFO = 1 << 0,
    WFS_WARNING = 1 << 1,
    WFS_ERROR = 1 << 2,
    WFS_ALL = WFS_INFO | WFS_WARNING | WFS_ERROR
  }

  /// <summary>
  /// Implicit values run from 0 to 14, and unlike the other workflow enums there is no trailing
  /// size member.
  /// </summary>
  [Guid("BF35B342-8429-4961-9EE7-CF8A0E8DEB2E")] // WFSTEP_TYPE
  public enum WFSTEP_TYPE : int
  {
    WFSTEP_UNKNOWN,
    WFSTEP_LOADIMAGE,
    WFSTEP_OPENOPD,
    WFSTEP_SCANIMAGE,
    WFSTEP_EXPORTDOC,
    WFSTEP_ZONETEMP,
    WFSTEP_RECOGNIZE,
    WFSTEP_SAVEOPD,
    WFSTEP_PROOF,
    WFSTEP_IMGPREPROCESS,
    WFSTEP_DOCTODOC,
    WFSTEP_QUICKCONVERT,
    WFSTEP_LOADCAMERAIMAGE,
    WFSTEP_MARKTEXT,
    WFSTEP_FORMDATAEXT
  }

  /// <summary>
  /// Implicit values run from 0 to 9, with WT_AUTO at 3, so the numeric order of these members must
  /// be preserved.
  /// </summary>
  public enum ZONETYPE : int
  {
    WT_FLOW,
    WT_TABLE,
    WT_GRAPHIC,
    WT_AUTO,      // determined automatically
    WT_IGNORE,
    WT_FORM,
    WT_VERTTEXT,
    WT_LEFTTEXT,
    WT_RIGHTTEXT,
    TEXT
  }
}
