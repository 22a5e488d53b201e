/*
 * Wraps the COM collection returned by FormTemplateLibrary.Match, handing out MatchingFormTemplate
 * wrappers by index, by enumeration or by UniqueID. Choosing the best match, counting and the Info
 * text all come from the COM object on each call, with no caching or ordering added here. Dispose
 * releases the COM reference and leaves the interface null, after which calls through it throw
 * NullReferenceException.
 */
#region

using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

#endregion

namespace Normenex.JalveRix.CSDK.IproPlus
{
    /// <summary>
    ///     Represents a collection of matching form template objects, each of which contains information about
    ///     how well the current page qualifies for matching to a form template.
    /// </summary>
    public class MatchingFormTemplates : IproPlusClass, IDisposable
    {
        /// <summary>
        /// The COM interface that every member forwards to; it is null after Dispose.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] [EditorBrowsable(EditorBrowsableState.Never)]
        internal IMatchingFormTemplates pInterface;

        [EditorBrowsable(EditorBrowsableState.Never)] [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            [SecuritySafeCritical]
            get { return pInterface; }
        }

        [SecuritySafeCritical]
        internal MatchingFormTemplates(object p)
        {
            strStack = null;
            // The cast throws InvalidCastException when p does not implement
            // IMatchingFormTemplates.
            pInterface = (IMatchingFormTemplates) p;
            CDebugObjects.Debug(this);
        }

        #region IDisposable Members
        /// <summary>
        /// Release errors are discarded and the field is nulled, so repeated Dispose calls release
        /// once.
        /// </summary>
        [SecuritySafeCritical]
        private void ReleaseInterface()
        {
            try
            {
                IMatchingFormTemplates comInterface = pInterface;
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
        /// Writes strStack to debug output first when it is set, then releases as ReleaseInterface
        /// does.
        /// </summary>
        [SecuritySafeCritical]
        private void ReleaseInterfaceTraced()
        {
            if (strStack != null)
                Debug.Write(strStack);

            try
            {
                IMatchingFormTemplates comInterface = pInterface;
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
        ///     The function <c>GetEnumerator</c> is used to retrieve an enumerator that moves across all items in this collection.
        /// </summary>
        /// <returns>
        ///     An <c>IEnumerator</c> that allows to to iterate to all items in this <c>MatchingFormTemplate</c> collection.
        /// </returns>
        [SecuritySafeCritical]
        public IEnumerator GetEnumerator()
        {
            // Lets foreach walk the matches by pattern without the class implementing IEnumerable;
            // a new COM enumerator is requested on each call.
            return new MatchingFormTemplateEnumerator(pInterface.GetEnumerator());
        }

        /// <summary>
        ///     The function <c>GetItem</c> gets an item in the collection at a specified <c>Index</c>.
        /// </summary>
        /// <param name="Index">
        ///     The index of the item to retrieve.
        /// </param>
        /// <param name="FormTemplate">
        ///     A <c>FormTemplate</c> handle to the <c>MatchingFormTemplate</c> object corresponding to the index specified.
        /// </param>
        [SecuritySafeCritical]
        public void GetItem(int Index, out MatchingFormTemplate FormTemplate)
        {
            // The index is passed to COM unchecked, so range handling belongs to the COM
            // collection.
            FormTemplate = MatchingFormTemplateMarshaler.InterfaceToClass(pInterface[Index]);
        }

        /// <summary>
        ///     Get the number of items contained within the collection.
        /// </summary>
        public int Count
        {
            // Read live from COM, so it always reflects the collection as COM currently reports
            // it.
            [SecuritySafeCritical]
            get { return pInterface.Count; }
        }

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
        ///     The function <c>GetLibrary</c> gets a handle to the library this <c>MatchingFormTemplate</c> belongs to.
        /// </summary>
        /// <param name="Library">
        ///     A <c>FormTemplateLibrary</c> handle returned in the Library parameter.
        /// </param>
        [SecuritySafeCritical]
        public void GetLibrary(out FormTemplateLibrary Library)
        {
            // Returns a wrapper for the library that Match was run on, as reported by COM.
            Library = FormTemplateLibraryMarshaler.InterfaceToClass(pInterface.Library);
        }

        /// <summary>
        ///     The property <c>Info</c> gets a (possibly) multi-line string containing additional matching-process information.
        /// </summary>
        public string Info
        {
            [SecuritySafeCritical]
            get { return pInterface.Info; }
        }

        /// <summary>
        ///     The function <c>GetBestMatch</c> gets the <c>MatchingFormTemplate</c> object that corresponds to the best matching
        ///     form template.
        /// </summary>
        /// <param name="FormTemplate">
        ///     A <c>MatchingFormTemplate</c> handle returned in the <c>MatchingFormTemplate</c> parameter.
        /// </param>
        [SecuritySafeCritical]
        public void GetBestMatch(out MatchingFormTemplate FormTemplate)
        {
            // The COM object chooses the best match; the wrapper does not compare Confidence
            // values itself.
            FormTemplate = MatchingFormTemplateMarshaler.InterfaceToClass(pInterface.BestMatch);
        }

        /// <summary>
        ///     The function <c>ItemByUniqueID</c> gets a matching form template by its unique id.
        /// </summary>
        /// <param name="ID">
        ///     The unique id of the item.
        /// </param>
        /// <param name="FormTemplate">
        ///     A <c>MatchingFormTemplate</c> object representing the template with the given <c>ID</c>.
        /// </param>
        [SecuritySafeCritical]
        public void ItemByUniqueID([In] IntPtr ID, out MatchingFormTemplate FormTemplate)
        {
            // The lookup runs inside COM; the ID has the IntPtr type of
            // MatchingFormTemplate.UniqueID.
            FormTemplate = MatchingFormTemplateMarshaler.InterfaceToClass(pInterface.ItemByUniqueID(ID));
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // true comes from the public Dispose, and false takes the traced release.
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
            // Finalization is skipped because the COM reference has already been released.
            GC.SuppressFinalize(this);
        }
    }
}
