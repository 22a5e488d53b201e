/*
 * Wraps the engine's collection of removed lines so .NET code can count them, fetch one by index
 * as a RemovedLine wrapper, or enumerate them. Each GetItem call creates a new RemovedLine that
 * releases its own interface reference when disposed, so it should be disposed separately;
 * disposing the collection releases only the collection interface.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    using System;
    using System.Runtime.InteropServices;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Collections;
    
    /// <summary>
    /// Supports access to information that describes the lines that have been removed from an image of the document.
    /// </summary>
    public class RemovedLines : IproPlusClass, System.IDisposable
    {
        /// <summary>
        /// Collection interface; null after release.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IRemovedLines pInterface;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            get
            {
                return pInterface;
            }
        }
        /// <summary>
        /// Casts the untyped argument, failing here with InvalidCastException if it is not an
        /// IRemovedLines.
        /// </summary>
        internal RemovedLines(object p)
        {
            strStack = null;
            pInterface = (IRemovedLines)p;
            Normenex.JalveRix.CSDK.IproPlus.CDebugObjects.Debug(this);
        }
        /// <summary>
        /// Explicit-dispose path: releases the collection interface, swallows release errors, and
        /// clears the field.
        /// </summary>
        private void DisposeInterface()
        {
            try
            {
                IRemovedLines pore;
                pore = pInterface;
                if (pore != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pore);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// Finalizer path: writes any stored stack text to the debug output, then releases the same
        /// way.
        /// </summary>
        private void FinalizeInterface()
        {
            if (strStack != null)
                System.Diagnostics.Debug.Write(strStack);
            try
            {
                IRemovedLines pore;
                pore = pInterface;
                if (pore != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pore);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// [GetExpress] Enables enumerating through the RemovedLine objects in this collection.
        /// [SetExpress] not supported.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            // A new enumerator wrapper on each call; this public GetEnumerator lets foreach walk
            // the collection, with each item typed as object.
            return ((System.Collections.IEnumerator)(new Normenex.JalveRix.CSDK.IproPlus.RemovedLineEnumerator(pInterface.GetEnumerator())));
        }
        /// <summary>
        /// [GetExpress] Enables accessing RemovedLine objects in this collection by index in in IRemovedLines::Count.
        /// [SetExpress] not supported.
        /// </summary>
        public void GetItem(int Index, out Normenex.JalveRix.CSDK.IproPlus.RemovedLine RemovedLine)
        {
            Normenex.JalveRix.CSDK.IproPlus.RemovedLine poer;
            Normenex.JalveRix.CSDK.IproPlus.IRemovedLine REMOVEDLINE;
            // Index goes straight to the COM indexer with no check here, and a null result yields
            // a null out value.
            REMOVEDLINE = pInterface[Index];
            if (REMOVEDLINE != null)
                poer = new Normenex.JalveRix.CSDK.IproPlus.RemovedLine((object)REMOVEDLINE);
            else
                poer = null;
            RemovedLine = poer;
        }
        /// <summary>
        /// [GetExpress] Returns the available number of RemovedLine objects that can be accessed by index.
        /// [SetExpress] not supported.
        /// </summary>
        public int Count
        {
            get
            {
                // Read from the engine on each access, not cached.
                return pInterface.Count;
            }
        }
        /// <summary>
        /// Called automatically before this object is destructed to perform deallocation tasks.
        /// </summary>
        /// <param name="p">
        /// True if called from an explicit Dispose() call.
        /// </param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            if (p)
                DisposeInterface();
            else
                FinalizeInterface();
        }
        public void Dispose()
        {
            Dispose(true);
            // Keeps the finalizer from running a second release after an explicit Dispose.
            System.GC.SuppressFinalize(this);
        }
        ~RemovedLines()
        {
            Dispose(false);
        }
    }
}
