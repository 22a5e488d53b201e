/*
 * Channel order of color pixels, where COLOR_RGB is 0 and is the default.
 */
namespace Normenex.JalveRix.CSDK.IproPlus {
    
    
    public enum IMG_RGBORDER {

        COLOR_ARGB = 3,

        COLOR_BGRA = 2,
        
        COLOR_BGR = 1,

        COLOR_RGB = 0,
    }
}
