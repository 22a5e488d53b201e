/*
 * Wraps one spell-check language object from the engine. ID and GetEngine pass through to
 * ISpellLanguage, and Dispose releases the single COM reference and sets it to null, so later
 * calls throw NullReferenceException.
 */
using Normenex.JalveRix.CSDK;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Normenex.JalveRix.CSDK.IproPlus
{

    #region SpellLanguage CoClass
    public class SpellLanguage : IproPlusClass, IDisposable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal ISpellLanguage pInterface;

        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            get
            {
                return this.pInterface;
            }
        }

        internal SpellLanguage(object p)
        {
            this.strStack = null;
            // Throws InvalidCastException if the object is not an ISpellLanguage.
            this.pInterface = (ISpellLanguage)p;
            CDebugObjects.Debug(this);
        }

        /// <summary>
        /// Ignores any release error; setting the field to null makes a second Dispose do nothing.
        /// </summary>
        private void ReleaseOnDispose()
        {
            try
            {
                ISpellLanguage p = this.pInterface;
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
        /// Writes strStack to debug output when it is set, then releases.
        /// </summary>
        private void ReleaseOnFinalize()
        {
            if (this.strStack != null)
            {
                Debug.Write(this.strStack);
            }
            try
            {
                ISpellLanguage p = this.pInterface;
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
        /// Read from the engine on every access; nothing is cached.
        /// </summary>
        public LANGUAGES ID
        {
            get
            {
                return this.pInterface.ID;
            }
        }

        /// <summary>
        /// Builds a new Engine wrapper on every call, or returns null when the engine gives none.
        /// </summary>
        public void GetEngine(out Engine Engine)
        {
            Engine helper;
            IEngine engine = this.pInterface.Engine;
            if (engine != null)
            {
                helper = new Engine(engine);
            }
            else
            {
                helper = null;
            }
            Engine = helper;
        }

        /// <summary>
        /// true comes from Dispose; false selects the finalize path.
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

        // IDisposable
        public void Dispose()
        {
            // The reference is released here, so finalization is suppressed.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    #endregion


 

}
