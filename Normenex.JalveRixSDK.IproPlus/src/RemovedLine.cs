/*
 * Wraps one engine object describing a line removed from a page image, exposing its start and end
 * points, width and orientation as read-only pixel values. Each property forwards to the COM
 * interface on every read, and Dispose or the finalizer releases that interface and clears the
 * field, after which reads throw NullReferenceException.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    using System;
    using System.Runtime.InteropServices;
    using System.Diagnostics;
    using System.ComponentModel;
    
    /// <summary>
    /// Supports access to the properties that describe a removed line of a document.
    /// </summary>
    public class RemovedLine : IproPlusClass, System.IDisposable
    {
        /// <summary>
        /// Wrapped interface; null after release, and the properties dereference it without a
        /// check.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IRemovedLine pInterface;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            get
            {
                return pInterface;
            }
        }
        /// <summary>
        /// Casts the untyped argument, so an object of the wrong type fails here with
        /// InvalidCastException.
        /// </summary>
        internal RemovedLine(object p)
        {
            strStack = null;
            pInterface = (IRemovedLine)p;
            Normenex.JalveRix.CSDK.IproPlus.CDebugObjects.Debug(this);
        }
        /// <summary>
        /// Explicit-dispose path: releases the interface, ignores any release exception, and clears
        /// the field so a second Dispose skips the release.
        /// </summary>
        private void DisposeInterface()
        {
            try
            {
                IRemovedLine pore;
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
        /// Finalizer path: writes any stored stack text to the debug output first, then releases
        /// the same way.
        /// </summary>
        private void FinalizeInterface()
        {
            if (strStack != null)
                System.Diagnostics.Debug.Write(strStack);
            try
            {
                IRemovedLine pore;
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
        /// [GetExpress] Returns the x-coordinate (in pixel units) of the start point of the line.
        /// [SetExpress] not supported.
        /// </summary>
        public int StartX
        {
            // None of the geometry properties has a setter and none is cached; each read is one
            // call into the engine.
            get
            {
                return pInterface.StartX;
            }
        }
        /// <summary>
        /// [GetExpress] Returns the y-coordinate (in pixel units) of the start point of the line.
        /// [SetExpress] not supported.
        /// </summary>
        public int StartY
        {
            get
            {
                return pInterface.StartY;
            }
        }
        /// <summary>
        /// [GetExpress] Returns the x-coordinate (in pixel units) of the end point of the line.
        /// [SetExpress] not supported.
        /// </summary>
        public int EndX
        {
            get
            {
                return pInterface.EndX;
            }
        }
        /// <summary>
        /// [GetExpress] Returns the y-coordinate (in pixel units) of the end point of the line.
        /// [SetExpress] not supported.
        /// </summary>
        public int EndY
        {
            get
            {
                return pInterface.EndY;
            }
        }
        /// <summary>
        /// [GetExpress] Returns the line width in pixel units.
        /// [SetExpress] not supported.
        /// </summary>
        public int Width
        {
            // Width is returned as the engine reports it; nothing here derives it from the
            // endpoints.
            get
            {
                return pInterface.Width;
            }
        }
        /// <summary>
        /// [GetExpress] Returns TRUE if the line is vertical; FALSE if the line is horizontal.
        /// [SetExpress] not supported.
        /// </summary>
        public bool Vertical
        {
            // Orientation comes from the engine's flag, not from comparing the start and end
            // coordinates here.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return pInterface.Vertical;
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
            // True selects the explicit path, false the finalizer path.
            if (p)
                DisposeInterface();
            else
                FinalizeInterface();
        }
        public void Dispose()
        {
            Dispose(true);
            // Prevents the finalizer from repeating the release or writing stack text after an
            // explicit Dispose.
            System.GC.SuppressFinalize(this);
        }
        ~RemovedLine()
        {
            Dispose(false);
        }
    }
}
