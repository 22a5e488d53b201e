/*
 * Declares the COM dual collection of IMemoryBitmap objects. Add takes the same geometry, pixel
 * and optional palette arguments as IMemoryBitmap.PutBitmap and returns the new entry, which
 * IImageFiles.CreateImageFromBitmap can then accept. Remove and RemoveAll shrink the collection,
 * while foreach, the indexer and Count read it.
 */
namespace Normenex.JalveRix.CSDK.IproPlus {
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("E40C3D69-3D80-4AEF-82AF-2E71F5FDC182")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    internal interface IMemoryBitmaps {
        /// <summary>
        /// DispId -4 and the custom marshaler let foreach walk the COM enumerator, with each item
        /// typed as object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        System.Collections.IEnumerator GetEnumerator();

        IMemoryBitmap this[[System.Runtime.InteropServices.InAttribute()]int __unnamed000] {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            get;
        }

        int Count {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }

        IEngine Engine {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }

        /// <summary>
        /// As in PutBitmap, Palette can be omitted, and Bitmap and Palette travel as VARIANTs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        IMemoryBitmap Add([System.Runtime.InteropServices.InAttribute()]
        IImageInfo ImgInfo, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object Bitmap, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.OptionalAttribute()]
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object Palette);

        /// <summary>
        /// Item is sent as a VARIANT, so either an index or an IMemoryBitmap reference would
        /// marshal.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        void Remove([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object Item);

        [System.Runtime.InteropServices.DispIdAttribute(52)]
        void RemoveAll();
    }
}
