/*
 * Conversion modes, where CNV_AUTO is 0, so an unset field of this type reads as AUTO.
 */
namespace Normenex.JalveRix.CSDK.IproPlus {
    
    
    public enum IMG_CONVERSION {

        CNV_GRAY = 4,

        CNV_GLOBAL = 3,

        CNV_NO = 2,
            
        CNV_SET = 1,

        CNV_AUTO = 0,
    }
}
