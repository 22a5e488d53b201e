/*
 * IMG_DECOMP modes, where DCM_AUTO is 0 and is therefore the default value.
 */
namespace Normenex.JalveRix.CSDK.IproPlus {
    
    
    public enum IMG_DECOMP {

        DCM_FAST = 3,
        
        DCM_STANDARD = 2,

        DCM_LEGACY = 1,
        
        DCM_AUTO = 0,
    }
}
