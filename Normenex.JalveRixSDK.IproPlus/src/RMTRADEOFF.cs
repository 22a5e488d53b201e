/*
 * One of three settings, from TO_ACCURATE (0, the default) through TO_FAST (2).
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    public enum RMTRADEOFF : int
    {
        TO_FAST = 2,
        TO_BALANCED = 1,
        TO_ACCURATE = 0
    }
}
