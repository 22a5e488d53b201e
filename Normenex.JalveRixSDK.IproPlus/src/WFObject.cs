/*
 * Wraps one workflow object. Name, class ID, hidden flag and parameter array are read through the
 * interface on each access, and the string indexer reads or writes a named value on it. Equality
 * and hashing use UniqueID, matching WFInfoTag. Dispose releases and nulls the interface.
 */
namespace Normenex.JalveRix.CSDK.IproPlus { 
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    
    
    public class WFObject : IproPlusClass, IDisposable
    {
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IWFObject pInterface;

        internal WFObject(object p)
        {
            this.strStack = null;
            this.pInterface = (IWFObject)p;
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

        public string Name
        {
            get
            {
                return this.pInterface.Name;
            }
        }

        public int UniqueID
        {
            get
            {
                return this.pInterface.UniqueID;
            }
        }

        /// <summary>
        /// Null or a non-WFObject is unequal. Otherwise both UniqueIDs are read through their
        /// interfaces and compared, so ID 12 against 12 returns true.
        /// </summary>
        [return : MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            WFObject wfObject = (obj as WFObject);
            if ((wfObject == null))
            {
                return false;
            }
            return ((wfObject.UniqueID == UniqueID) ? 1 : 0) != 0;
        }

        /// <summary>
        /// Uses the ID as the hash so it agrees with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return UniqueID;
        }

        public bool Hidden
        {
            [return : MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.Hidden;
            }
        }

        /// <summary>
        /// Returns whatever array the interface property produces, fetched again on each access.
        /// </summary>
        public WFPARAMETER[] Parameters
        {
            get
            {
                return this.pInterface.Parameters;
            }
        }

        /// <summary>
        /// The name and value pass unchanged; what an unknown name does is decided by the
        /// interface, not by this wrapper.
        /// </summary>
        public object this[string Name]
        {
            get
            {
                return this.pInterface[Name];
            }
            set
            {
                this.pInterface[Name] = value;
            }
        }

        public string ClassID
        {
            get
            {
                return this.pInterface.ClassID;
            }
        }

        /// <summary>
        /// Explicit disposal releases the interface. The finalization path first writes strStack
        /// when it is set.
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
        /// Releases the interface and stops the runtime from finalizing this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
