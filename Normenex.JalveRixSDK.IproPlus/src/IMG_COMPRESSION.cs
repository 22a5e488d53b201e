/*
 * Compression choices are numbered 0 to 5, and COMPRESS_SIZE at 6 is one above COMPRESS_JPG2K.
 */
namespace Normenex.JalveRix.CSDK.IproPlus {
    
    
    public enum IMG_COMPRESSION {
        
        COMPRESS_SIZE = 6,

        COMPRESS_JPG2K = 5,

        COMPRESS_JPEG = 4,

        COMPRESS_TIFG4 = 3,

        COMPRESS_TIFG32 = 2,
        
        COMPRESS_TIFG31 = 1,

        COMPRESS_TIFHU = 0,
    }
}
