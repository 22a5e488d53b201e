/*
 * Declares the COM dual interface for the engine's collection of image files. Callers walk it with
 * foreach or read it through the indexer and Count, add an entry from a file name, or build a new
 * IImageFile in a chosen IMF_FORMAT from an IMemoryBitmap or from one page of an existing
 * IImageFile. Size limits are read and written as IPROSIZE values, and Engine leads back to the
 * owning engine.
 */
namespace Normenex.JalveRix.CSDK.IproPlus {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with this Guid means no .NET class implements the interface: an object reaches it
    /// only by casting a COM object, and the cast throws InvalidCastException if the engine does
    /// not answer to this ID. Because the interface is dual, early-bound calls use vtable slots
    /// taken from member order, so reordering or inserting members breaks calls even when the
    /// DispIds are unchanged.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("81BC38AD-CA97-435C-B96D-089FE6D54DE3")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    internal interface IImageFiles {
        /// <summary>
        /// DispId -4 is the standard COM enumerator slot, and the custom marshaler wraps the
        /// returned IEnumVARIANT as an IEnumerator so that foreach works.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        System.Collections.IEnumerator GetEnumerator();

        IImageFile this[[System.Runtime.InteropServices.InAttribute()]int __unnamed000] {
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

        [System.Runtime.InteropServices.DispIdAttribute(50)]
        IImageFile Add([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string FileName);

        /// <summary>
        /// UnmanagedType.Struct sends the argument as a VARIANT, so a boxed int and an object
        /// reference both marshal.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        void Remove([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object Item);

        [System.Runtime.InteropServices.DispIdAttribute(52)]
        void RemoveAll();

        [System.Runtime.InteropServices.DispIdAttribute(53)]
        IImageFile CreateImageFromBitmap([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string FileName, [System.Runtime.InteropServices.InAttribute()]
        IMF_FORMAT Format, [System.Runtime.InteropServices.InAttribute()]
        IMemoryBitmap Bitmap);

        /// <summary>
        /// Page is optional with a default of 0, so a caller that omits it sends 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        IImageFile CreateImageFromPage([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string FileName, [System.Runtime.InteropServices.InAttribute()]
        IMF_FORMAT Format, [System.Runtime.InteropServices.InAttribute()]
        IImageFile Image, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.OptionalAttribute()]
        [System.Runtime.InteropServices.DefaultParameterValueAttribute(0)]
        int Page);

        IPROSIZE MaxPix {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;

            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        IPROSIZE MaxInch {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            get;

            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// MinPix has DispId 4 but comes after MaxInch, which has DispId 5. Late-bound calls use
        /// the DispId and early-bound calls use declaration order, so moving this property to match
        /// the numbers would shift its vtable slot.
        /// </summary>
        IPROSIZE MinPix {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            get;

            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
