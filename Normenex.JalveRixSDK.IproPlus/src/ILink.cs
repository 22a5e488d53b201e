/*
 * Declares a COM dual interface for one read-only ILinks entry. It exposes a name, an interface ID
 * as text, an integer Capa, a description and the owning engine, and returns an image as an
 * IStream.
 */
namespace Normenex.JalveRix.CSDK.IproPlus {
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("38F62815-FAB6-46E5-B9CA-2A2FEE37F942")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    internal interface ILink {

        string Name {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// IID arrives as a BSTR rather than a Guid, so comparing it with a Guid needs Guid.Parse
        /// first.
        /// </summary>
        string IID {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        int Capa {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }

        IEngine Engine {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
        }

        /// <summary>
        /// VariantBool marshals true as -1 and false as 0, as VARIANT_BOOL requires. The result is
        /// a ComTypes.IStream, not a .NET Stream.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        System.Runtime.InteropServices.ComTypes.IStream Image([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        bool Large);

        string Description {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
    }
}
