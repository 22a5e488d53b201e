/*
 * Declares the COM dual collection of ILink entries, read through foreach, the indexer or Count.
 * Unlike IImageFiles and IMemoryBitmaps, it declares no add or remove members, so callers can only
 * read it.
 */
namespace Normenex.JalveRix.CSDK.IproPlus {
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("C665FBB4-8B8D-4ED2-9D45-A4B5A50D4C5F")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    internal interface ILinks {
        /// <summary>
        /// The custom marshaler wraps the COM enumerator at DispId -4 as an IEnumerator, so each
        /// foreach item arrives typed as object and is cast to ILink.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        System.Collections.IEnumerator GetEnumerator();

        ILink this[[System.Runtime.InteropServices.InAttribute()]int __unnamed000] {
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
    }
}
