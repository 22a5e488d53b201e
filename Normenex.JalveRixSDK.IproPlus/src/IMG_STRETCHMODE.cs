/*
 * Stretch modes DELETE, OR, AND and AVG, numbered 0 to 3.
 */
namespace Normenex.JalveRix.CSDK.IproPlus {
    
    
    public enum IMG_STRETCHMODE {
            
        STRETCH_AVG = 3,

        STRETCH_AND = 2,

        STRETCH_OR = 1,

        STRETCH_DELETE = 0,
    }
}
