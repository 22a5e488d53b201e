/*
 * Anchor modes valued 0 to 3; the digit in a name is not its value, since REF_ANCHOR_4 is 3.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    public enum REF_ANCHOR_MODE : int
    {
        REF_ANCHOR_4 = 3,
        REF_ANCHOR_2 = 2,
        REF_ANCHOR_1 = 1,
        REF_ANCHOR_0 = 0
    }
}
