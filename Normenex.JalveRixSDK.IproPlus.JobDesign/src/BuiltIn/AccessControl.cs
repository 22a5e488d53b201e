/*
 * The COM access control object JobExecutionUnit hands to
 * CoInitializeSecurity (the IAccessControl interface of ole32). AccessControl grants every access
 * check, so any caller may call back into the job thread's COM objects; the rights lists are not
 * kept.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The methods must stay in this order, because an IUnknown-based interface is called by vtable
    /// slot, so reordering or inserting members would send native calls to the wrong method.
    /// </summary>
    [ComImport]
    [Guid("EEDD23E0-8410-11CE-A1C3-08002B2B8D8F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IAccessControl
    {
        void GrantAccessRights(IntPtr pAccessList);

        void SetAccessRights(IntPtr pAccessList);

        void SetOwner(IntPtr pOwner, IntPtr pGroup);

        void RevokeAccessRights([MarshalAs(UnmanagedType.LPWStr)] string lpProperty, uint cTrustees, IntPtr prgTrustees);

        void GetAllAccessRights([MarshalAs(UnmanagedType.LPWStr)] string lpProperty, out IntPtr ppAccessList, out IntPtr ppOwner, out IntPtr ppGroup);

        /// <summary>
        /// The out flag is marshalled as a four-byte Win32 BOOL rather than a one-byte bool.
        /// </summary>
        void IsAccessAllowed(IntPtr pTrustee, [MarshalAs(UnmanagedType.LPWStr)] string lpProperty, uint AccessRights, [MarshalAs(UnmanagedType.Bool)] out bool pfAccessAllowed);
    }

    /// <summary>
    /// ClassInterfaceType.None exposes no class interface of its own, so COM reaches this object
    /// only through IAccessControl.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    internal class AccessControl : IAccessControl
    {
        /// <summary>
        /// This setter and the next three return normally, so COM sees S_OK for any list passed in.
        /// </summary>
        public void GrantAccessRights(IntPtr pAccessList)
        {
        }

        public void SetAccessRights(IntPtr pAccessList)
        {
        }

        public void SetOwner(IntPtr pOwner, IntPtr pGroup)
        {
        }

        public void RevokeAccessRights(string lpProperty, uint cTrustees, IntPtr prgTrustees)
        {
        }

        public void GetAllAccessRights(string lpProperty, out IntPtr ppAccessList, out IntPtr ppOwner, out IntPtr ppGroup)
        {
            // Null pointers report no access list, owner or group, so no memory is handed to the
            // caller.
            ppAccessList = IntPtr.Zero;
            ppOwner = IntPtr.Zero;
            ppGroup = IntPtr.Zero;
        }

        public void IsAccessAllowed(IntPtr pTrustee, string lpProperty, uint AccessRights, out bool pfAccessAllowed)
        {
            // The trustee, property and requested rights are ignored.
            pfAccessAllowed = true;
        }
    }
}
