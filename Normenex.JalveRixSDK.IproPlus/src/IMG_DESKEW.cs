/*
 * Deskew modes, where DSK_AUTO and DSK_2D share 0, so ToString may show either name.
 */
namespace Normenex.JalveRix.CSDK.IproPlus {
    
    
    public enum IMG_DESKEW {
        
        DSK_AUTO3D = 4,
            
        DSK_3D = 3,
        
        DSK_SET = 2,

        DSK_NO = 1,

        DSK_AUTO = 0,

        DSK_2D = 0,
    }
}
