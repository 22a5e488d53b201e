/*
 * Lists the file format codes taken by the create calls of IImageFiles, including several
 * three-step quality ladders.
 */
namespace Normenex.JalveRix.CSDK.IproPlus {
    
    
    public enum IMF_FORMAT {

        /// <summary>
        /// FF_SIZE is one above the largest other member, FF_JPG2K at 44.
        /// </summary>
        FF_SIZE = 45,
        
        FF_JPG2K = 44,

        FF_JPG = 43,
        
        FF_PDF_MRC = 42,

        FF_PDF = 41,
        
        FF_OPG = 40,

        FF_JBIG = 39,
        
        FF_WMP = 38,

        FF_XPS = 37,
        
        FF_JBIG2_LOSSY = 36,

        FF_JBIG2_LOSSLESS = 35,
        
        FF_JPG2K_MIN = 34,

        FF_JPG2K_GOOD = 33,

        /// <summary>
        /// Pairs such as FF_JPG2K_LOSSLESS and FF_JPG2K_SUPERB share a value, so ToString may print
        /// either name and a switch cannot use both as labels. The PDF and PDF_MRC ladders rise
        /// from MIN to LOSSLESS (25, 26, 27), while the JPG, JPG2K and MAX ladders fall (16, 15,
        /// 14). No single offset therefore maps an IMF_IMAGEQUALITY value onto every ladder.
        /// </summary>
        FF_JPG2K_LOSSLESS = 32,
        
        FF_JPG2K_SUPERB = 32,

        FF_TIFJPGNEW = 31,
        
        FF_PDF_MRC_LOSSLESS = 30,

        FF_PDF_MRC_SUPERB = 30,

        FF_PDF_MRC_GOOD = 29,
        
        FF_PDF_MRC_MIN = 28,

        FF_PDF_LOSSLESS = 27,
        
        FF_PDF_SUPERB = 27,

        FF_PDF_GOOD = 26,
        
        FF_PDF_MIN = 25,

        FF_PGX = 24,
        
        FF_MAX_MIN = 23,

        FF_MAX_GOOD = 22,
        
        FF_MAX_LOSSLESS = 21,

        FF_GIF = 20,

        FF_XIFF = 19,

        FF_PNG = 18,

        FF_PDA = 17,
        
        FF_JPG_MIN = 16,

        FF_JPG_GOOD = 15,
        
        FF_JPG_LOSSLESS = 14,

        FF_JPG_SUPERB = 14,

        FF_AWD = 13,

        FF_BMP_RLE4 = 12,
        
        FF_BMP_RLE8 = 11,

        FF_BMP_NO = 10,

        FF_SIM = 9,
        
        FF_DCX = 8,

        FF_PCX = 7,

        FF_TIFLZW = 6,

        FF_TIFG4 = 5,

        FF_TIFG32 = 4,

        FF_TIFG31 = 3,

        FF_TIFHU = 2,

        FF_TIFPB = 1,
        
        FF_TIFNO = 0,
    }
}
