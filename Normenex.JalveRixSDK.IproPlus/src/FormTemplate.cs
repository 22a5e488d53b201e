/*
 * Wraps one engine form template behind the COM interface pInterface: name, folder and page read
 * and write straight through, and Apply, Save, SaveToPage and LoadFromPage pass managed Page and
 * Document arguments down as engine interfaces. Equality and hash code both come from the engine's
 * UniqueID, so two wrappers reporting the same UniqueID compare equal. Dispose releases the
 * interface and nulls it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Normenex.JalveRix.CSDK.IproPlus
{
    /// <summary>
    /// Subscribes to no engine events, so disposal only has to release the one interface.
    /// </summary>
    public class FormTemplate : IproPlusClass, IDisposable
    {
        /// <summary>
        /// Template interface every member forwards to; null after release, so later member calls
        /// throw NullReferenceException.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal IFormTemplate pInterface;

        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            [SecuritySafeCritical]
            get
            {
                return this.pInterface;
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if p does not implement IFormTemplate.
        /// </summary>
        [SecuritySafeCritical]
    internal FormTemplate(object p)
        {
            this.strStack = null;
            this.pInterface = (IFormTemplate)p;
            CDebugObjects.Debug(this);
        }

        /// <summary>
        /// Swallows any exception from ReleaseComObject and clears pInterface anyway, so repeated
        /// Dispose calls skip the release.
        /// </summary>
        [SecuritySafeCritical]
        private void ReleaseInterface()
        {
            try
            {
                IFormTemplate formTemplate = this.pInterface;
                if (formTemplate != null)
                {
                    Marshal.ReleaseComObject(formTemplate);
                }
            }
            catch
            {
            }
            this.pInterface = null;
        }

        /// <summary>
        /// Same steps as ReleaseInterface, preceded by writing strStack to the debug output when it
        /// was set.
        /// </summary>
        [SecuritySafeCritical]
        private void ReleaseInterfaceOnFinalize()
        {
            if (strStack != null)
            {
                Debug.Write(strStack);
            }
            try
            {
                IFormTemplate formTemplate = this.pInterface;
                if (formTemplate != null)
                {
                    Marshal.ReleaseComObject(formTemplate);
                }
            }
            catch
            {
            }
            this.pInterface = null;
        }

        [SecuritySafeCritical]
        public void GetEngine([Out] out Engine Engine)
        {
            Engine = EngineConverter.InterfaceToClass(this.pInterface.Engine);
        }

        /// <summary>
        /// Read from the engine on each access; Equals and GetHashCode both depend on it.
        /// </summary>
        public IntPtr UniqueID
        {
            [SecuritySafeCritical]
            get
            {
                return this.pInterface.UniqueID;
            }
        }

        /// <summary>
        /// Returns false for a null or non-FormTemplate argument; otherwise compares UniqueID
        /// values, so two distinct wrapper objects with the same engine ID are equal.
        /// </summary>
        [SecuritySafeCritical]
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            FormTemplate formTemplate = obj as FormTemplate;
            if (formTemplate == null)
            {
                return false;
            }
            IntPtr uniqueID = this.UniqueID;
            return formTemplate.UniqueID == uniqueID;
        }

        /// <summary>
        /// Built from the same UniqueID that Equals compares, which keeps equal wrappers on equal
        /// hash codes.
        /// </summary>
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            IntPtr uniqueID = this.UniqueID;
            return uniqueID.GetHashCode();
        }

        /// <summary>
        /// Read-only here; the value is whatever the engine reports.
        /// </summary>
        public bool Editable
        {
            [SecuritySafeCritical]
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.Editable;
            }
        }

        public string Name
        {
            [SecuritySafeCritical]
            get
            {
                return this.pInterface.Name;
            }
            [SecuritySafeCritical]
            set
            {
                this.pInterface.Name = value;
            }
        }

        public string Folder
        {
            [SecuritySafeCritical]
            get
            {
                return this.pInterface.Folder;
            }
            [SecuritySafeCritical]
            set
            {
                this.pInterface.Folder = value;
            }
        }

        /// <summary>
        /// Value goes straight to the engine; this wrapper checks no range.
        /// </summary>
        public int Page
        {
            [SecuritySafeCritical]
            get
            {
                return this.pInterface.Page;
            }
            [SecuritySafeCritical]
            set
            {
                this.pInterface.Page = value;
            }
        }

        [SecuritySafeCritical]
        public void GetLibrary([Out] out FormTemplateLibrary Library)
        {
            Library = FormTemplateLibraryMarshaler.InterfaceToClass(this.pInterface.Library);
        }

        [SecuritySafeCritical]
        public void GetUserZones([Out] out UserZones UserZones)
        {
            UserZones = UserZonesMarshaler.InterfaceToClass(this.pInterface.UserZones);
        }

        /// <summary>
        /// Each page method hands the managed Page down in interface form; the wrapper itself does
        /// no other work.
        /// </summary>
        [SecuritySafeCritical]
        public void Apply([In] Page Page)
        {
            this.pInterface.Apply(PageClassMarshaler.ClassToInterface(Page));
        }

        /// <summary>
        /// EmbeddingDocument defaults to null when omitted.
        /// </summary>
        [SecuritySafeCritical]
        public void Save([In] string Template, [In][Optional][DefaultParameterValue(null)] Document EmbeddingDocument)
        {
            this.pInterface.Save(Template, DocumentMarshaler.ClassToInterface(EmbeddingDocument));
        }

        [SecuritySafeCritical]
        public void SaveToPage([In] Page Page)
        {
            this.pInterface.SaveToPage(PageClassMarshaler.ClassToInterface(Page));
        }

        [SecuritySafeCritical]
        public void LoadFromPage([In] Page Page)
        {
            this.pInterface.LoadFromPage(PageClassMarshaler.ClassToInterface(Page));
        }

        /// <summary>
        /// disposing true takes the quiet release; false also prints strStack first.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseInterface();
                return;
            }
            this.ReleaseInterfaceOnFinalize();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
