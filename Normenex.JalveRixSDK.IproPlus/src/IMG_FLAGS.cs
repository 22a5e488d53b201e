/*
 * Image flags, where IMG_FLAGS_CAMERAIMAGE is 0 and so matches an unset value.
 */
namespace Normenex.JalveRix.CSDK.IproPlus {
    
    
    public enum IMG_FLAGS {
        
        IMG_FLAGS_NORESOLUTION = 1,

        IMG_FLAGS_CAMERAIMAGE = 0,
    }
}
