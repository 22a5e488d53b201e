/*
 * Exclusive line-style codes 0 to 5, with LS_NO as the zero default.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    public enum RLSTYLE : int
    {
        LS_OTHER = 5,
        LS_DOTTED = 4,
        LS_DASHED = 3,
        LS_DOUBLE = 2,
        LS_SOLID = 1,
        LS_NO = 0
    }
}
