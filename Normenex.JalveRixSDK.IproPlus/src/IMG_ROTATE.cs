/*
 * Each flipped rotation is 128 plus its plain member: ROT_RIGHT_FLIPPED at 130 is 128 plus
 * ROT_RIGHT at 2, and ROT_FLIPPED is 128 plus ROT_NO.
 */
namespace Normenex.JalveRix.CSDK.IproPlus {
    
    
    public enum IMG_ROTATE {

        ROT_LEFT_FLIPPED = 132,
        
        ROT_DOWN_FLIPPED = 131,
        
        ROT_RIGHT_FLIPPED = 130,

        ROT_FLIPPED = 129,
            
        ROT_LEFT = 4,

        ROT_DOWN = 3,

        ROT_RIGHT = 2,
            
        ROT_NO = 1,

        ROT_AUTO = 0,

    }
}
