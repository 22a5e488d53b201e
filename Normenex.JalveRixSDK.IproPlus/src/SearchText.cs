/*
 * Wraps the engine's COM text-search object. Each public method passes straight through to
 * ISearchText without added checks, and Dispose releases the COM reference and sets it to null.
 */
using Normenex.JalveRix.CSDK;
 using System; 
using System.ComponentModel;
 using System.Diagnostics; 
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices; 
namespace Normenex.JalveRix.CSDK.IproPlus
{



    #region SearchText CoClass 
    public class SearchText : IproPlusClass, IDisposable
    {
 
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ISearchText pInterface;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            get
            {
                return this.pInterface;
            }
        }

 
        internal SearchText(object p)
        {
           this.strStack = null;
            // Throws InvalidCastException if the object is not an ISearchText.
            this.pInterface = (ISearchText)p;
            CDebugObjects.Debug(this);
        }

 
        /// <summary>
        /// Ignores any release error and sets the field to null, so a repeated Dispose does
        /// nothing.
        /// </summary>
        private void ReleaseOnDispose()
        {
            try
            {
                ISearchText p = this.pInterface;
                if (p != null)
                {
                    Marshal.ReleaseComObject(p);
                }
            }
            catch
            {
            }
            this.pInterface = null;
        }
 
        /// <summary>
        /// Also writes strStack to debug output first when it is set.
        /// </summary>
        private void ReleaseOnFinalize()
        {
            if (this.strStack != null)
            {
                Debug.Write(this.strStack);
            }
            try
            {
                ISearchText p = this.pInterface;
                if (p != null)
                {
                    Marshal.ReleaseComObject(p);
                }
            }
            catch
            {
            }
            this.pInterface = null;
        }
 

        public void Next()
        {
            this.pInterface.Next();
        }

        /// <summary>
        /// Set is marshalled as a one-byte boolean; Action and Set reach the engine unchanged.
        /// </summary>
        public void Process([In] FindTextAction Action, [In, MarshalAs(UnmanagedType.U1)] bool Set)
        {
            this.pInterface.Process(Action, Set);
        }

        public void Redact()
        {
            this.pInterface.Redact();
        }

        /// <summary>
        /// A single engine call returns the text and fills Context through the out parameter.
        /// </summary>
        public string Text(out FINDTEXTCONTEXT Context)
        {
            return this.pInterface.Text(out Context);
        }

        /// <summary>
        /// true selects the dispose path; false selects the finalize path, which also writes
        /// strStack.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            if (p)
            {
                this.ReleaseOnDispose();
            }
            else
            {
                this.ReleaseOnFinalize();
            }
        }

        /// <summary>
        /// The reference is released here, so finalization is suppressed.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }


  
    }

    #endregion


 


}
