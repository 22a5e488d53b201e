/*
 * IMG_RESENH choices run from RE_NO at 0 to RE_AUTO at 4.
 */
namespace Normenex.JalveRix.CSDK.IproPlus {
    
    
    public enum IMG_RESENH {

        RE_AUTO = 4,
        
        RE_STANDARD = 3,

        RE_LEGACY = 2,
        
        RE_YES = 1,

        RE_NO = 0,
    }
}
