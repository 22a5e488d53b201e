/*
 * Bit flags reporting driver features, one bit each from 0x1 to 0x10, so one report may combine
 * several. Test a feature with a bitwise AND, for example (value & RSDAF.RSDAF_CHECKADF) != 0,
 * rather than with equality.
 */
using System;

namespace Normenex.JalveRix.CSDK.IproPlus
{
    /// <summary>
    /// defines the features supported by the SSI TWAIN driver<br/>
    /// Possible values:
    /// <list type="bullet">
    /// <item>RSDAF_CHECKADF: define that the driver supports ADF, this flag will be set by driver if it has a autodetect functions for ADF.</item>
    /// <item>RSDAF_SETUITOPMOST: define that the driver display UI toppeh</item>
    /// <item>RSDAF_PALETTESUPPORT, RSDAF_COMPRESSEDIMAGES, RSDAF_IMAGEFILES: depreciated and should be neglect</item>
    /// </list>
    /// </summary>
    [Flags]
    public enum RSDAF : int
    {
        RSDAF_IMAGEFILES = 0x10,     // depreciated
        RSDAF_COMPRESSEDIMAGES = 0x8, // depreciated
        RSDAF_PALETTESUPPORT = 0x4,     // depreciated
        RSDAF_SETUITOPMOST = 0x2,     // define that the driver display UI toppeh
        RSDAF_CHECKADF = 0x1		// define that the driver supports ADF
    }
}
