/*
 * Base of the event sinks that the wrappers hand to the engine's connection points. The engine
 * passes interfaces as event arguments; a sink takes one reference on such an argument for each
 * wrapper it builds (AddRef) and gives back the engine's own reference once after dispatch
 * (Release).
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComVisible(true)]
    public class CEventClass
    {
        /// <summary>
        /// Returns the argument itself; a runtime callable wrapper gets one more reference, which
        /// the wrapper built on it gives back when it is disposed.
        /// </summary>
        internal static object AddRef(object p)
        {
            if (p != null && Marshal.IsComObject(p))
            {
                IntPtr unknown = Marshal.GetIUnknownForObject(p);
                try
                {
                    p = Marshal.GetObjectForIUnknown(unknown);
                }
                finally
                {
                    Marshal.Release(unknown);
                }
            }
            return p;
        }

        /// <summary>
        /// Gives back one reference of a runtime callable wrapper; a managed object has none.
        /// </summary>
        internal static void Release(object p)
        {
            if (p != null && Marshal.IsComObject(p))
            {
                Marshal.ReleaseComObject(p);
            }
        }
    }
}
