/*
 * Wraps a collection of information tags. Count and the indexer forward to the interface,
 * GetEnumerator wraps the interface's enumerator in WFInfoTagEnumerator, and GetItem wraps each
 * non-null element in a new WFInfoTag. Dispose releases and nulls the collection interface, after
 * which these members would dereference null.
 */
namespace Normenex.JalveRix.CSDK.IproPlus { 
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    
    
    public class WFInfoTags : IproPlusClass, IDisposable
    {
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IWFInfoTags pInterface;

        internal WFInfoTags(object p)
        {
            this.strStack = null;
            this.pInterface = (IWFInfoTags)p;
            CDebugObjects.Debug(this);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            get
            {
                return pInterface;
            }
        }
        /// <summary>
        /// Each call asks the interface for its enumerator and wraps it, so separate loops do not
        /// share a position.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return new WFInfoTagEnumerator(this.pInterface.GetEnumerator());
        }

        /// <summary>
        /// The index goes unchanged to the interface indexer, which alone decides the valid range
        /// and its base. A null element gives a null out value, and every call makes a new wrapper.
        /// </summary>
        public void GetItem(int Index, out WFInfoTag WFInfoTag)
        {
            IWFInfoTag _WFInfoTag;
            WFInfoTag = null;
            {
                IWFInfoTag r = this.pInterface[Index];
                _WFInfoTag = r;
            }
            if ((_WFInfoTag != null))
            {
                WFInfoTag = new WFInfoTag(_WFInfoTag);
            }
            else
            {
                WFInfoTag = null;
            }
        }

        /// <summary>
        /// Read live from the interface, so it reflects the collection at the moment of the call.
        /// </summary>
        public int Count
        {
            get
            {
                return this.pInterface.Count;
            }
        }

        /// <summary>
        /// True releases the interface directly. False also writes strStack to debug output when
        /// set before releasing.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            if (p)
            {
                ReleaseInterface();
            }
            else
            {
                ReleaseInterfaceOnFinalize();
            }
        }

        private void ReleaseInterface()
        {
            try
            {
                if (!(pInterface is  null))
                Marshal.ReleaseComObject(pInterface);
            }
            catch
            {
            }
            pInterface = null;
        }

        private void ReleaseInterfaceOnFinalize()
        {
            if (!(strStack is  null))
            {
                Debug.Write(strStack);
            }
            try
            {
                if (!(pInterface is  null))
                Marshal.ReleaseComObject(pInterface);
            }
            catch
            {
            }
            pInterface = null;
        }

        /// <summary>
        /// Releases the collection interface and suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
