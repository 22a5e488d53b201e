/*
 * Wraps one workflow information tag as a read-only .NET object. Text, token, code, severity and
 * ID are read through the interface on every access, and the related object and step come back as
 * new wrappers or null. Equality and hashing both use UniqueID, so wrappers of tags with the same
 * ID compare equal and hash alike. Dispose releases and nulls the interface.
 */
namespace Normenex.JalveRix.CSDK.IproPlus { 
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    
    
    public class WFInfoTag : IproPlusClass, IDisposable
    {
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IWFInfoTag pInterface;

        /// <summary>
        /// An object of another type fails here with InvalidCastException, while null is stored
        /// unchanged.
        /// </summary>
        internal WFInfoTag(object p)
        {
            this.strStack = null;
            this.pInterface = (IWFInfoTag)p;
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

        public string InfoText
        {
            get
            {
                return this.pInterface.InfoText;
            }
        }

        public string InfoToken
        {
            get
            {
                return this.pInterface.InfoToken;
            }
        }

        public int Code
        {
            get
            {
                return this.pInterface.Code;
            }
        }

        public WFSEVERITY Severity
        {
            get
            {
                return this.pInterface.Severity;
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
        /// Null or any object that is not a WFInfoTag is unequal. Otherwise UniqueID is read from
        /// both interfaces, so neither wrapper may be disposed. The conditional-to-int form yields
        /// the plain comparison: IDs 7 and 7 give 1, hence true.
        /// </summary>
        [return : MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            WFInfoTag wfInfoTag = (obj as WFInfoTag);
            if ((wfInfoTag == null))
            {
                return false;
            }
            return ((wfInfoTag.UniqueID == UniqueID) ? 1 : 0) != 0;
        }

        /// <summary>
        /// Returns the ID itself, consistent with Equals, so tags with equal IDs share a hash
        /// bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return UniqueID;
        }

        /// <summary>
        /// Reads the property once per call and wraps a non-null result in a new WFObject; null
        /// gives null.
        /// </summary>
        public void GetWFObject(out WFObject WFObject)
        {
            IWFObject _WFObject;
            WFObject = null;
            {
                IWFObject r = this.pInterface.WFObject;
                _WFObject = r;
            }
            if ((_WFObject != null))
            {
                WFObject = new WFObject(_WFObject);
            }
            else
            {
                WFObject = null;
            }
        }

        /// <summary>
        /// Same wrap-or-null pattern for the step interface.
        /// </summary>
        public void GetWFStep(out WFStep WFStep)
        {
            IWFStep _WFStep;
            WFStep = null;
            {
                IWFStep r = this.pInterface.WFStep;
                _WFStep = r;
            }
            if ((_WFStep != null))
            {
                WFStep = new WFStep(_WFStep);
            }
            else
            {
                WFStep = null;
            }
        }

        /// <summary>
        /// Explicit disposal releases the interface, and the finalization path also writes strStack
        /// when set, as in WFHandler.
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
        /// Releases the interface, then suppresses finalization for this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
