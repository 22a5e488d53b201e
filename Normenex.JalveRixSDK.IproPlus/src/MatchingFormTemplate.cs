/*
 * Wraps one COM match result, which pairs a form template with how well a page fitted it. Each
 * property reads its value straight from the COM object on every access, and nothing is cached.
 * GetLibrary leads back to the library that holds the template, and Apply pushes the template onto
 * a page. Identity rests on UniqueID, and Dispose releases the COM reference and leaves the
 * interface null, after which calls through it throw NullReferenceException.
 */
#region

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

#endregion

namespace Normenex.JalveRix.CSDK.IproPlus
{
    /// <summary>
    ///     Represents a match with form template object, which also contains information about
    ///     how well the current page qualifies for matching to the form template.
    /// </summary>
    public class MatchingFormTemplate : IproPlusClass, IDisposable
    {
        /// <summary>
        /// The COM interface that every member forwards to; it is null after Dispose.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] [EditorBrowsable(EditorBrowsableState.Never)]
        internal IMatchingFormTemplate pInterface;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            [SecuritySafeCritical]
            get { return pInterface; }
        }

        [SecuritySafeCritical]
        internal MatchingFormTemplate(object p)
        {
            strStack = null;
            // The cast throws InvalidCastException when p does not implement
            // IMatchingFormTemplate; a null p gives a null field.
            pInterface = (IMatchingFormTemplate) p;
            CDebugObjects.Debug(this);
        }

        #region IDisposable Members
        /// <summary>
        /// Any exception from ReleaseComObject is discarded, and the field is nulled either way, so
        /// a second Dispose performs no further release.
        /// </summary>
        [SecuritySafeCritical]
        private void ReleaseInterface()
        {
            try
            {
                IMatchingFormTemplate comInterface = pInterface;
                if (comInterface != null)
                    Marshal.ReleaseComObject(comInterface);
            }
            catch
            {
                // ignored
            }

            pInterface = null;
        }

        /// <summary>
        /// Same release as ReleaseInterface, preceded by writing strStack to debug output when it
        /// is set; Dispose(false) takes this path.
        /// </summary>
        [SecuritySafeCritical]
        private void ReleaseInterfaceTraced()
        {
            if (strStack != null)
                Debug.Write(strStack);

            try
            {
                IMatchingFormTemplate comInterface = pInterface;
                if (comInterface != null)
                    Marshal.ReleaseComObject(comInterface);
            }
            catch
            {
                // ignored
            }

            pInterface = null;
        }
        #endregion

        /// <summary>
        ///     The function <c>GetEngine</c> gets a handle to the engine object that owns the current object.
        /// </summary>
        /// <param name="Engine">
        ///     An <c>Engine</c> object handle returned in the owner parameter.
        /// </param>
        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine)
        {
            Engine = EngineConverter.InterfaceToClass(pInterface.Engine);
        }

        /// <summary>
        ///     The property <c>UniqueID</c> gets a unique identifier that identifies this object.
        /// </summary>
        public IntPtr UniqueID
        {
            [SecuritySafeCritical]
            get { return pInterface.UniqueID; }
        }

        /// <summary>
        ///     The function <c>Equals</c> compares this object against another one and returns True if the two objects are equal.
        /// </summary>
        /// <param name="obj">
        ///     The object to be compared against.
        /// </param>
        /// <returns>
        ///     True if the objects are equal, false otherwise.
        /// </returns>
        [SecuritySafeCritical]
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            // Two distinct wrappers are equal when their COM UniqueID values match; null or any
            // other type gives false.
            MatchingFormTemplate Object = obj as MatchingFormTemplate;
            if (Object == null)
                return false;
            IntPtr id = UniqueID;
            return Object.UniqueID == id;
        }

        /// <summary>
        ///     The function <c>GetHashCode</c> creates a hash code for this class, which is derived from the UniqueID value.
        /// </summary>
        /// <returns>
        ///     A hash code for this class.
        /// </returns>
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            // Uses the same UniqueID basis as Equals, so equal matches hash alike.
            return UniqueID.GetHashCode();
        }

        /// <summary>
        ///     The property <c>Name</c> gets a string name associated with this template.
        /// </summary>
        public string Name
        {
            [SecuritySafeCritical]
            get { return pInterface.Name; }
        }

        /// <summary>
        ///     The property <c>Folder</c> gets a string name which represents the category that this template belongs to.
        /// </summary>
        public string Folder
        {
            [SecuritySafeCritical]
            get { return pInterface.Folder; }
        }

        /// <summary>
        ///     The property <c>Page</c> gets the number of the page that matches the formtemplate best.
        /// </summary>
        public int Page
        {
            [SecuritySafeCritical]
            get { return pInterface.Page; }
        }

        /// <summary>
        ///     The property <c>Pages</c> gets the total number of pages in the FormTemplate.
        /// </summary>
        public int Pages
        {
            [SecuritySafeCritical]
            get { return pInterface.Pages; }
        }

        /// <summary>
        ///     The property <c>Confidence</c> gets a confidence value as it relates to the match between this template and the
        ///     page that was used to match against.
        /// </summary>
        public int Confidence
        {
            // The raw integer from COM is returned unchanged; the wrapper applies no scaling or
            // threshold.
            [SecuritySafeCritical]
            get { return pInterface.Confidence; }
        }

        /// <summary>
        ///     The function <c>GetLibrary</c> gets a handle to the library from which this template comes from.
        /// </summary>
        /// <param name="Library">
        ///     A <c>FormTemplateLibrary</c> handle returned in the Library parameter.
        /// </param>
        [SecuritySafeCritical]
        public void GetLibrary(out FormTemplateLibrary Library)
        {
            // Goes through COM each call and returns a FormTemplateLibrary wrapper, which the
            // caller can compare with Equals by UniqueID.
            Library = FormTemplateLibraryMarshaler.InterfaceToClass(pInterface.Library);
        }

        /// <summary>
        ///     The function <c>Apply</c> applies this FormTemplate to the supplied Page.
        /// </summary>
        /// <param name="Page">
        ///     The page to which this form template should be applied to.
        /// </param>
        [SecuritySafeCritical]
        public void Apply([In] Page Page)
        {
            // The Page wrapper is converted to its interface before the call; the wrapper itself
            // checks nothing.
            pInterface.Apply(PageClassMarshaler.ClassToInterface(Page));
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // true comes from the public Dispose, and false takes the traced path.
            if (disposing)
            {
                ReleaseInterface();
            }
            else
            {
                ReleaseInterfaceTraced();
            }
        }

        /// <summary>
        ///     The dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Runs after the release, so the runtime skips finalization for an object whose COM
            // reference is already gone.
            GC.SuppressFinalize(this);
        }
    }
}
