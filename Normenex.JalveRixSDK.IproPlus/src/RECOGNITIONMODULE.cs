/*
 * Numbers the recognition engines from RM_AUTO (0) to RM_RESERVED_A (16); RM_SIZE, 17, is one past
 * the last, and each value n matches bit 1 << n in RM_FLAGS.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{	
	/// <summary>
	/// Recognition modules.
	/// </summary>
	public enum RECOGNITIONMODULE: int
	{
		RM_SIZE = 17,
		RM_RESERVED_A = 16,
		RM_RESERVED_M = 15,
		RM_ASIAN = 14,
		RM_OMNIFONT_PLUS3W = 13,
		RM_OMNIFONT_FRX = 12,
		RM_OMNIFONT_PLUS2W = 11,
		RM_BAR_AMP = 10,
		RM_MAT = 9,
		RM_BRA = 8,
		RM_RER = 7,
		RM_HNR = 6,
		RM_OMR = 5,
		RM_BAR = 4,
		RM_DOT = 3,
		RM_OMNIFONT_MOR = 2,
		RM_OMNIFONT_MTX = 1,
		RM_AUTO = 0
	}
}
