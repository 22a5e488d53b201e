/*
 * Wraps one ILink, a document processing plug-in link exposed by the engine, as read-only data:
 * name, interface ID, capability bits and description. Image hands back the engine's IStream as
 * is, without wrapping it, and GetEngine builds a new Engine wrapper. Dispose releases only the
 * link's own COM reference and nulls it, and the stream and engine wrappers handed out earlier are
 * not touched.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Xml.Serialization;
using System.ComponentModel;
using Normenex.JalveRix.CSDK.ArgumentTypes;
using Normenex.JalveRix.CSDK.Exceptions;

namespace Normenex.JalveRix.CSDK.IproPlus
{
    /// <summary>
    /// Only the internal constructor exists; Links.GetItem is the shown code that builds instances.
    /// </summary>
    public class Link : IproPlusClass, IDisposable
    {
        [EditorBrowsableAttribute(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ILink pInterface = null;
        [EditorBrowsableAttribute(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        override internal object IproPlusInterface
        {
            get
            {
                return pInterface;
            } 
        }
        
        /// <summary>
        /// The cast requires an ILink, while a null p leaves a wrapper whose members throw
        /// NullReferenceException.
        /// </summary>
        internal Link(object p)
        {
            strStack = null;
            pInterface = (ILink)p;
            CDebugObjects.Debug(this);
        }
        /// <summary>
        /// Any exception from ReleaseComObject is swallowed, and the null field afterwards makes a
        /// repeated Dispose a no-op.
        /// </summary>
        void DisposeManaged()
        {
            try
            {
                ILink p = pInterface;
                if (p != null)
                    Marshal.ReleaseComObject(p);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// Writes strStack first when it is set, then releases like DisposeManaged.
        /// </summary>
        void DisposeUnmanaged()
        {
            if (strStack != null)
                Debug.Write(strStack);
            try
            {
                ILink p = pInterface;
                if (p != null)
                    Marshal.ReleaseComObject(p);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// Returns the name of the document processing plug-in link.<br />
        /// </summary>
        public string Name { get { return pInterface.Name; } }

        /// <summary>
        /// Returns the interface ID of the document processing plug-in link.<br />
        /// </summary>
        public string IID { get { return pInterface.IID; } }

        /// <summary>
        /// Returns the capabilities information (bit code) for a specific document processing plug-in.<br />
        /// </summary>
        public int Capa { get { return pInterface.Capa; } }

        /// <summary>
        /// Returns the Engine object.<br />
        /// </summary>
        public void GetEngine(out Engine Engine)
        {
            IEngine pp = pInterface.Engine;
            // A new Engine wrapper is built per call, and it is released separately from this
            // Link.
            Engine = (pp != null) ? new Engine(pp) : null;
        }

        /// <summary>
        /// Returns the document processing plug-in image.<br />
        /// </summary>
        public System.Runtime.InteropServices.ComTypes.IStream Image([In, MarshalAs(UnmanagedType.U1)] bool Large)
        {
            // Large is marshalled as a one-byte boolean, and the returned stream is not released
            // by this Link's Dispose.
            return pInterface.Image(Large);
        }

        /// <summary>
        /// Returns the description of the document processing plug-in.<br />
        /// </summary>
        public string Description { get { return pInterface.Description; } }

        /// <summary>
        /// True to release managed resources.<br />
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            // A true argument takes the managed path, and false also prints strStack.
            if (p)
                DisposeManaged();
            else
                DisposeUnmanaged();
        }

        /// <summary>
        /// Releases the link and suppresses finalization, and it is safe to repeat because
        /// pInterface is then null.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
} 
