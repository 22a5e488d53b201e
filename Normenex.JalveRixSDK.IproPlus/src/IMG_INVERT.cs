/*
 * Inversion choices of no, yes or automatic, with INV_NO as the zero default.
 */
namespace Normenex.JalveRix.CSDK.IproPlus {
    
    
    public enum IMG_INVERT {

        INV_AUTO = 2,

        INV_YES = 1,
        
        INV_NO = 0,
    }
}
