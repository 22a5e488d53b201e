/*
 * Declares the read-only COM dual collection of IModuleInfo entries, reached through foreach, the
 * indexer or Count, with Engine leading back to the owner. No member adds or removes entries.
 */
namespace Normenex.JalveRix.CSDK.IproPlus {
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("F5B67739-D45B-4459-8F23-6FE81172E3B8")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    internal interface IModuleInfos {
        /// <summary>
        /// The custom marshaler exposes the COM enumerator at DispId -4 as an IEnumerator, so
        /// foreach yields each IModuleInfo typed as object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// DispId 0 makes this indexer the default member for late-bound callers.
        /// </summary>
        IModuleInfo this[[System.Runtime.InteropServices.InAttribute()]int __unnamed000] {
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
