/*
 * Image index values, where II_UNDEFINED is -1, II_SIZE at 7 is one above II_OUTPUT, and the two
 * reserved values sit apart at 100 and 101.
 */
namespace Normenex.JalveRix.CSDK.IproPlus {
    
    
    public enum IMAGEINDEX {

        II_RESERVED2 = 101,

        II_RESERVED1 = 100,
            
        II_SIZE = 7,

        II_OUTPUT = 6,

        II_THUMBNAIL = 5,

        II_OCR = 4,

        II_BW = 3,
        
        II_CURRENT = 2,

        II_ORIGINAL = 1,

        II_BGLAYER = 0,

        II_UNDEFINED = -1,
    }
}
