/*
 * Declares a read-only COM dual interface describing one engine module through its KRECMODULES ID,
 * its MODULESTATUS InitCode, an integer Version and the owning engine.
 */
namespace Normenex.JalveRix.CSDK.IproPlus {
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("83E5F3F0-8E27-4639-9A16-3EF3D950F514")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    internal interface IModuleInfo {
        
        KRECMODULES ID {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }

        /// <summary>
        /// InitCode is typed as MODULESTATUS, so callers can compare it with that enum's members
        /// rather than with raw numbers.
        /// </summary>
        MODULESTATUS InitCode {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }

        int Version {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }

        IEngine Engine {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
        }
    }
}
