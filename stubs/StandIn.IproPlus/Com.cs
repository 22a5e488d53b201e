/*
 * Stand-in for the OCR engine (a native COM server that these machines lack): the HRESULTs that
 * its objects answer with.
 */
namespace StandIn.IproPlus
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    static class Com
    {
        internal const int E_NOTIMPL = unchecked((int)0x80004001);
        internal const int E_INVALIDARG = unchecked((int)0x80070057);

        internal static COMException NotImplemented()
        {
            return new COMException("Not implemented by the stand-in engine.", E_NOTIMPL);
        }

        /// <summary>
        /// The stand-in holds no licences: every licence file or key is refused.
        /// </summary>
        internal static COMException LicenseRefused()
        {
            return new COMException("The licence was refused.", unchecked((int)0x80040005));
        }

        internal static COMException InvalidArgument(string what)
        {
            return new COMException("Invalid argument: " + what, E_INVALIDARG);
        }

        /// <summary>The item at a position of a collection; a position outside it is refused.</summary>
        internal static T Item<T>(IList<T> items, int index)
        {
            if (index < 0 || index >= items.Count)
                throw InvalidArgument("Index");
            return items[index];
        }
    }
}
