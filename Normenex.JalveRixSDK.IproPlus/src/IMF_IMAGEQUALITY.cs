/*
 * Quality levels rise from MIN at 0, and LOSSLESS and SUPERB are two names for 2.
 */
namespace Normenex.JalveRix.CSDK.IproPlus {
    
    
    public enum IMF_IMAGEQUALITY {
        
        IMF_IMAGEQUALITY_LOSSLESS = 2,

        IMF_IMAGEQUALITY_SUPERB = 2,

        IMF_IMAGEQUALITY_GOOD = 1,

        IMF_IMAGEQUALITY_MIN = 0,
    }
}
