/*
 * Three exclusive choices valued 0 to 2, not flags; RETAINCOLOR_NO is zero and so the default of
 * an unset field.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    /// <summary>
    /// Specifies whether or not color is retained in the file when the file format specified by the EDISFM_RecOIF enumerated system flag is EDIS_EFORMATBMP, EDIS_EFORMATTIFF or EDIS_EFORMATJFIF.
    /// </summary>
    public enum RETAINCOLOR : int
    {
        RETAINCOLOR_INVERTED = 2,
        RETAINCOLOR_YES = 1,
        RETAINCOLOR_NO = 0,
    }
}
