/*
 * Row padding of 1, 2 or 4 bytes; no member is 0, so the default value has no name.
 */
namespace Normenex.JalveRix.CSDK.IproPlus {
    
    
    public enum IMG_PADDING {

        PAD_DWORDBOUNDARY = 4,

        PAD_WORDBOUNDARY = 2,

        PAD_BYTEBOUNDARY = 1,
    }
}
