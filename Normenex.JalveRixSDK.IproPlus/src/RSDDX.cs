/*
 * Duplex modes and capability masks share one flag type. The single bits from 1 to 512 pick a
 * mode, the RSDDX_CAP members are unions of those bits that each include the simplex bit, and
 * RSDDX_DOUBLE_PAGE uses bit 31 so it can be ORed onto a mode. SIMPLEX/SINGLE and MERGE/MERGE_BOOK
 * share values, so ToString may print either name.
 */
using System;

namespace Normenex.JalveRix.CSDK.IproPlus
{
    /// <summary>
    /// duplex scanning methods<br></br>
    /// Possible values:
    /// <list type="bullet">
    /// <item>RSDDX_SINGLE: single-sided scanning (same as RSDDX_SIMPLEX).</item>
    /// <item>RSDDX_SIMPLEX: single-sided scanning (same as RSDDX_SINGLE).</item>
    /// <item>RSDDX_DUPLEX_PAGE: duplex page scanning.</item>
    /// <item>RSDDX_DUPLEX_BOOK: duplex book scanning.</item>
    /// <item>RSDDX_DUPLEX_FLIP_BOOK: duplex page scanning with scanned backside image flipped up/down.</item>
    /// <item>RSDDX_DUPLEX_FLIP_TABLET: duplex page scanning with scanned backside image flipped up/down.</item>
    /// <item>RSDDX_DUPLEX_MERGE: duplex scanning performed as "mixed" (i.e. scanner provides merged pages).</item>
    /// <item>RSDDX_DUPLEX_MERGE_TABLET: duplex scanning performed as "mixed" (i.e. scanner provides merged pages).</item>
    /// <item>RSDDX_CAP: supported modes in flags.</item>
    /// <item>RSDDX_CAPFL: supports flipped books.</item>
    /// <item>RSDDX_CAPMG: supports merged pages.</item>
    /// <item>RSDDX_CAPALL: supports page, book, flipped images, and merged pages.</item>
    /// <item>RSDDX_DOUBLE_PAGE: split the two pages in duplex book scanning and make single pages.</item>
    /// </list>
    /// </summary>
    [Flags]
    public enum RSDDX : int
    {
        /// <summary>
        /// This is int.MinValue, bit 31 alone; it overlaps no mode bit, so RSDDX_DUPLEX_BOOK |
        /// RSDDX_DOUBLE_PAGE keeps both.
        /// </summary>
        RSDDX_DOUBLE_PAGE = -2147483648,
        /// <summary>
        /// Union of the three masks below: 7 | 49 | 769 = 823, that is bits 1, 2, 4, 16, 32, 256
        /// and 512.
        /// </summary>
        RSDDX_CAPALL = 823,
        /// <summary>
        /// 769 = 1 + 256 + 512: simplex plus both merge modes.
        /// </summary>
        RSDDX_CAPMG = 769,
        /// <summary>
        /// 49 = 1 + 16 + 32: simplex plus both flip modes.
        /// </summary>
        RSDDX_CAPFL = 49,
        /// <summary>
        /// 7 = 1 + 2 + 4: simplex, duplex page and duplex book.
        /// </summary>
        RSDDX_CAP = 7,
        RSDDX_DUPLEX_MERGE_TABLET = 512,
        RSDDX_DUPLEX_MERGE_BOOK = 256,
        RSDDX_DUPLEX_MERGE = 256,
        RSDDX_DUPLEX_FLIP_TABLET = 32,
        RSDDX_DUPLEX_FLIP_BOOK = 16,
        RSDDX_DUPLEX_BOOK = 4,
        RSDDX_DUPLEX_PAGE = 2,
        RSDDX_SIMPLEX = 1,
        RSDDX_SINGLE = 1
    }
}
