/*
 * PDF security choices run from NONE at 0 to AES256X at 5, and each name has its own value.
 */
namespace Normenex.JalveRix.CSDK.IproPlus {
    
    
    public enum IMF_PDFENCRYPTION {
        
        IMF_PDFSECURITY_AES256X = 5,
        
        IMF_PDFSECURITY_AES256 = 4,

        IMF_PDFSECURITY_AES = 3,
        
        IMF_PDFSECURITY_ENHANCED = 2,

        IMF_PDFSECURITY_STANDARD = 1,

        IMF_PDFSECURITY_NONE = 0,
    }
}
