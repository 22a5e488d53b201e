/*
 * Declares a COM dual interface for an in-memory bitmap held by the engine. GetBitmap returns the
 * pixel data, an IImageInfo describing its geometry and a palette, all through out parameters, and
 * PutBitmap replaces them in one call. Name can be read and written, while Paletted, UniqueID and
 * Engine are read-only.
 */
namespace Normenex.JalveRix.CSDK.IproPlus {
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("E3B9AB01-47EF-4ABB-9FFD-359B22907560")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    internal interface IMemoryBitmap {
        
        string Name {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        IEngine Engine {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }

        /// <summary>
        /// Bitmap and Palette come back as VARIANTs mapped to object, so callers check their
        /// runtime type before casting.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void GetBitmap([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        out object Bitmap, out IImageInfo ImgInfo, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        out object Palette);

        /// <summary>
        /// Palette is Optional with no default value, so C# callers may leave it out. Bitmap and
        /// Palette go in the same VARIANT form that GetBitmap returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void PutBitmap([System.Runtime.InteropServices.InAttribute()]
        IImageInfo ImgInfo, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object Bitmap, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.OptionalAttribute()]
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object Palette);

        bool Paletted {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            get;
        }

        int UniqueID {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            get;
        }
    }
}
