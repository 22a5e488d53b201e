/*
 * MRC levels start with NO at 0 and MIN at 1, and LOSSLESS and SUPERB both equal 3.
 */
namespace Normenex.JalveRix.CSDK.IproPlus {
    
    
    public enum IMF_MRCLEVEL {
        
        IMF_MRCLEVEL_LOSSLESS = 3,

        IMF_MRCLEVEL_SUPERB = 3,

        IMF_MRCLEVEL_GOOD = 2,

        IMF_MRCLEVEL_MIN = 1,
        
        IMF_MRCLEVEL_NO = 0,
    }
}
