/*
 * Bit masks of recognition engines. Each single flag is 1 << n for a RECOGNITIONMODULE value n
 * (MAT_FLAG 0x200 is 1 << RM_MAT, which is 9), and the larger members are ORs of those bits.
 */
using System;

namespace Normenex.JalveRix.CSDK.IproPlus
{	
	/// <summary>
	/// Recognition module flags.
	/// </summary>
	[Flags]
	public enum RM_FLAGS:int
	{
        /// <summary>
        /// 1200 is BAR_AMP|RER|OMR|BAR, and 17456 is ASN|BAR_AMP|OMR|BAR.
        /// </summary>
        RER___RM_FLAG = 1200,
        ASIAN_RM_FLAG = 17456,
        /// <summary>
        /// 9844 is PLUS|BAR_AMP|MAT|HNR|OMR|BAR|MOR; adding DOT and RER gives 9980, and MTX then
        /// gives 9982. Names sharing a value are one mask, and ToString may show either name.
        /// </summary>
        MRDXB_RM_FLAG = 9982,
        MRD_B_RM_FLAG = 9980,
        MRDX__RM_FLAG = 9982,
        M___B_RM_FLAG = 9844,
        MRD___RM_FLAG = 9980,
        M_____RM_FLAG = 9844,
        ASN_FLAG = 0x4000,
        PLUS_FLAG = 0x2000,
        BAR_AMP_FLAG = 0x400,
        MAT_FLAG = 0x200,
        RER_FLAG = 0x80,
        HNR_FLAG = 0x40,
        OMR_FLAG = 0x20,
        BAR_FLAG = 0x10,
        DOT_FLAG = 0x08,
        MOR_FLAG = 0x04,
        MTX_FLAG = 0x02
	}
}
