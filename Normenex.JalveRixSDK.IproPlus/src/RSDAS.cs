/*
 * Scanner status codes numbered 0 to 11. Unlike the feature and duplex types this is not a flag
 * set, so a status is exactly one member, and RSDAS_NONE, at zero, is the default of an unset
 * field.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    /// <summary>
    /// defines the current status of the scanner
    /// </summary>
    public enum RSDAS : int
    {
        RSDAS_ADF_BOTHLOADED = 11,
        RSDAS_ADF_DOUBLEFEED = 10,
        RSDAS_ADF_PAPERJAM = 9,		//adf
        RSDAS_COVEROPEN = 8,
        RSDAS_NOTCONNECTED = 7,		// Cable not connected
        RSDAS_TRANSP_READY = 6,		// Transparency Tray ready
        RSDAS_TRANSP_NOTREADY = 5,		// Transparency Tray not ready
        RSDAS_BACKSIDE_READY = 4,		// Backside is ready
        RSDAS_ADF_JOBSEPARATOR = 3,
        RSDAS_ADF_READY = 2, 	// adf ready
        RSDAS_ADF_EMPTY = 1,		// adf empty
        RSDAS_NONE = 0 	// end to scan
    }
}
