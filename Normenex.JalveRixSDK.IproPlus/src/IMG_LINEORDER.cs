/*
 * Row order of bitmap data, where TOP_DOWN is 0 and is the default.
 */
namespace Normenex.JalveRix.CSDK.IproPlus {
    
    
    public enum IMG_LINEORDER {

        BOTTOM_UP = 1,
            
        TOP_DOWN = 0,

    }
}
