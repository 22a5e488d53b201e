/*
 * Declares a COM dual interface holding an image's geometry: width, height, horizontal and
 * vertical resolution, bits per pixel and bytes per line. IMemoryBitmap and IMemoryBitmaps pass it
 * alongside raw pixel data in their get, put and add calls.
 */
namespace Normenex.JalveRix.CSDK.IproPlus {
    using System.Runtime.InteropServices;

    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("919F1D58-B5FE-442C-88A3-EB8ADAEF04FB")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    internal interface IImageInfo {
        
        int Width {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;

            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        int Height {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;

            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// DPIX and DPIY are separate values, so non-square pixels such as 300 by 150 can be
        /// described.
        /// </summary>
        int DPIX {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;

            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        int DPIY {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            get;

            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Unlike every other member here, BytesPerLine has no setter, so the row length in bytes
        /// can only be read.
        /// </summary>
        int BytesPerLine {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            get;
        }
        
        int BitsPerPixel {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            get;

            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
