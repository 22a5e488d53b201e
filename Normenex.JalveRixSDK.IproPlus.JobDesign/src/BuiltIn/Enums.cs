/*
 * Names the workflow steps as single-bit flags, each with a display label, and hands the enum's
 * conversion to a customized enum converter. A separate hidden enum selects whether a converter
 * handles images, text or both.
 */
using System;
using System.ComponentModel; //for [Description]

namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
    /// <summary> Description of workflow items to be done (and maybe, were completed) by all job-nodes in one complete workflow-path </summary>
    [Flags]
    [TypeConverter(typeof(CustomizedEnumConverter<WORKFLOWTYPE>))]
    public enum WORKFLOWTYPE
    { 
        [Description("Unknown")]
        CWFF_UNKNOWN = 0,			// unknown(error)
        [Description("Load")]
        CWFF_LOADIMG = 0x0004,		// Image Load is done/need to be done
        [Description("Zone")]
        CWFF_ZONEIMG = 0x0010,		// Page Zoning is done/neede to be done
        [Description("Recognize")]
        CWFF_RECOGNIZE = 0x0020,	// Recognition is done/need to be done
        [Description("Proofread")]
        CWFF_PROOFREAD = 0x0040,	// Proofread/text edit is done/need to be done
        [Description("Mark")]
        CWFF_MARKTEXT = 0x1000,		// "Mark text" is done/need to be done
        [Description("Classify")]
        CWFF_CLASSIFY = 0x4000, // Classify is done / need to be done
        [Description("Export")]
        CWFF_EXPORTDOC = 0x0080,
    }
}
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK
{
    /// <summary>
    /// Hidden from IntelliSense but still public and usable.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum ConverterType
    {
        Image,
        Text,
        All
    }
}
