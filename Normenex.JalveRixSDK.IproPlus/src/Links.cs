/*
 * Wraps the engine's read-only collection of plug-in links (ILinks): Count, index access through
 * GetItem, enumeration, and the owning Engine. GetEnumerator wraps a fresh COM enumerator in a
 * LinkEnumerator; since the class does not implement IEnumerable, foreach uses it by pattern and
 * yields items typed as object. Each GetItem call builds a new Link that is disposed separately,
 * and disposing Links releases only the collection's own reference.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Normenex.JalveRix.CSDK.ArgumentTypes;
using Normenex.JalveRix.CSDK.Exceptions;

namespace Normenex.JalveRix.CSDK.IproPlus
{
    public class Links : IproPlusClass, IDisposable
    {
        [EditorBrowsableAttribute(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ILinks pInterface = null;
        [EditorBrowsableAttribute(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        override internal object IproPlusInterface
        {
            get
            {
                return pInterface;
            } 
        }
        
        /// <summary>
        /// The cast requires an ILinks, and a null p leaves every member throwing
        /// NullReferenceException.
        /// </summary>
        internal Links(object p)
        {
            strStack = null;
            pInterface = (ILinks)p;
            CDebugObjects.Debug(this);
        }
        /// <summary>
        /// Uses the same release-then-null pattern as the other wrappers, with release errors
        /// swallowed.
        /// </summary>
        void DisposeManaged()
        {
            try
            {
                ILinks p = pInterface;
                if (p != null)
                    Marshal.ReleaseComObject(p);
            }
            catch
            {
            }
            pInterface = null;
        }
        void DisposeUnmanaged()
        {
            if (strStack != null)
                Debug.Write(strStack);
            try
            {
                ILinks p = pInterface;
                if (p != null)
                    Marshal.ReleaseComObject(p);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// Returns the enumerator for the Links collection.<br />
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            // Each call starts a new enumeration from a new COM enumerator.
            return new LinkEnumerator(pInterface.GetEnumerator());
        }
        
        /// <summary>
        /// Returns the Link object by index.<br />
        /// </summary>
        public void GetItem(int Index, out Link Link)
        {
            // Index goes to the engine's indexer unchecked, so out-of-range handling is the
            // engine's.
            ILink pp = pInterface[Index];
            Link = (pp != null) ? new Link(pp) : null;
        }
        
        /// <summary>
        /// Returns the number of the Links in the Links collection.<br />
        /// </summary>
        public int Count { get { return pInterface.Count; } }

        /// <summary>
        /// Returns the Engine object.<br />
        /// </summary>
        public void GetEngine(out Engine Engine)
        {
            IEngine pp = pInterface.Engine;
            Engine = (pp != null) ? new Engine(pp) : null;
        }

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
        /// Repeating the call is harmless because the field is already null.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
} 
