/*
 * Wraps a COM form template library for managed callers: each property and method forwards to the
 * held IFormTemplateLibrary interface, and COM results are handed back through conversion helpers.
 * Change notifications travel the other way. The COM connection point calls the nested sink, which
 * reads its parent's handler fields and invokes each subscribed delegate. All five events share
 * one connection point subscription, tracked by one cookie and one count under a lock on the
 * instance. The connection is therefore made on the first subscription and torn down when the last
 * counted one is removed. Dispose releases the COM interface and sets it to null, and after that
 * any member that calls through it throws NullReferenceException.
 */
#region

using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

#endregion

namespace Normenex.JalveRix.CSDK.IproPlus
{
    /// <summary>
    ///     Represents a form template library which contains form templates that can get applied
    ///     to pages in order to make them act like the stored form.
    /// </summary>
    public class FormTemplateLibrary : IproPlusClass, IDisposable
    {
        /// <summary>
        /// The COM interface that every member forwards to. The constructor sets it, and
        /// ReleaseInterface or ReleaseInterfaceTraced clears it to null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] [EditorBrowsable(EditorBrowsableState.Never)]
        internal IFormTemplateLibrary pInterface;

        /// <summary>
        /// Gives the IproPlusClass base the wrapped COM interface, typed as object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            [SecuritySafeCritical]
            get { return pInterface; }
        }

        /// <summary>
        /// Only code inside the assembly can construct this wrapper, and it does so around a COM
        /// object.
        /// </summary>
        [SecuritySafeCritical]
        internal FormTemplateLibrary(object p)
        {
            strStack = null;
            // The cast throws InvalidCastException when p does not implement IFormTemplateLibrary;
            // a null p gives a null field without throwing.
            pInterface = (IFormTemplateLibrary) p;
            CDebugObjects.Debug(this);
            // A zero cookie and a zero count mean that no connection point subscription exists
            // yet; Advise relies on the zero cookie to know it must connect.
            iCookieIFormTemplateLibraryEvents = 0;
            iCookieIFormTemplateLibraryEventsRefCount = 0;
            // All five handler fields start null, so the sink invokes nothing for an event until a
            // delegate is added to it.
            pTemplateAddedHandler = null;
            pTemplateRemovedHandler = null;
            pTemplateNameChangedHandler = null;
            pTemplateFolderChangedHandler = null;
            pTemplatePageChangedHandler = null;
            // The sink is created once, here. Every event's add accessor passes this same instance
            // to Advise, so the COM side receives one event receiver for this library.
            pIFormTemplateLibraryEventsClass = new IFormTemplateLibraryEventsClass(this);
        }

        #region IDisposable Members
        /// <summary>
        /// Used by Dispose(true). Any exception from ReleaseComObject is caught and discarded, so
        /// this release step cannot throw.
        /// </summary>
        [SecuritySafeCritical]
        private void ReleaseInterface()
        {
            try
            {
                IFormTemplateLibrary comInterface = pInterface;
                if (comInterface != null)
                    Marshal.ReleaseComObject(comInterface);
            }
            catch
            {
                // ignored
            }

            // The field is cleared even when the release threw. A later Dispose therefore finds
            // null and skips ReleaseComObject, so calling Dispose twice releases only once.
            pInterface = null;
        }

        /// <summary>
        /// Performs the same release as ReleaseInterface, but first writes the inherited strStack
        /// text to debug output when that text has been set. Dispose(false) takes this path.
        /// </summary>
        [SecuritySafeCritical]
        private void ReleaseInterfaceTraced()
        {
            if (strStack != null)
                Debug.Write(strStack);

            try
            {
                IFormTemplateLibrary comInterface = pInterface;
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
        ///     The enumerator.
        /// </summary>
        [SecuritySafeCritical]
        public IEnumerator GetEnumerator()
        {
            // A public GetEnumerator returning IEnumerator lets foreach walk the library by
            // pattern, even though the class does not implement IEnumerable. The COM enumerator is
            // requested anew on every call.
            return new FormTemplateEnumerator(pInterface.GetEnumerator());
        }

        /// <summary>
        ///     Gets an indexed form template.
        /// </summary>
        /// <param name="Index">
        ///     The index of the form template.
        /// </param>
        /// <param name="FormTemplate">
        ///     <c>FormTemplate</c> object representing the templates at the given index.
        /// </param>
        [SecuritySafeCritical]
        public void GetItem(int Index, out FormTemplate FormTemplate)
        {
            // The index goes straight to the COM indexer without any check here, so the valid
            // range and the out-of-range result are set by the COM collection. Count gives its
            // size.
            FormTemplate = FormTemplateMarshaler.InterfaceToClass(pInterface[Index]);
        }

        /// <summary>
        ///     Gets the number of templates stored in this collection.
        /// </summary>
        public int Count
        {
            // Read from the COM object on every access rather than cached, so it reflects
            // templates added or removed since the last read.
            [SecuritySafeCritical]
            get { return pInterface.Count; }
        }

        /// <summary>
        ///     Gets a handle to the engine object that owns this object.
        /// </summary>
        /// <param name="Engine">
        ///     An <c>Engine</c> object representing the owning engine.
        /// </param>
        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine)
        {
            Engine = EngineConverter.InterfaceToClass(pInterface.Engine);
        }

        /// <summary>
        ///     Gets a unique identifier that identifies this object.
        /// </summary>
        public IntPtr UniqueID
        {
            // This value is the identity that both Equals and GetHashCode use, so it must stay
            // stable for the life of the object.
            [SecuritySafeCritical]
            get { return pInterface.UniqueID; }
        }

        /// <summary>
        ///     Compares this object against another one and determines equality.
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
            // Equality is by COM identity, not by reference: two separate wrappers around the same
            // library compare equal when their UniqueID values match. Any argument that is not a
            // FormTemplateLibrary, including null, gives false.
            FormTemplateLibrary Object = obj as FormTemplateLibrary;
            if (Object == null)
                return false;
            IntPtr id = UniqueID;
            return Object.UniqueID == id;
        }

        /// <summary>
        ///     Creates a hash code for this class, which is derived from the UniqueID value.
        /// </summary>
        /// <returns>
        ///     A hash code for this class.
        /// </returns>
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            // Hashing the same UniqueID that Equals compares gives equal wrappers equal hash
            // codes, so they behave as one key in a Dictionary or HashSet.
            return UniqueID.GetHashCode();
        }

        /// <summary>
        ///     Gets a boolean value indicating whether or not this library can get modified.
        /// </summary>
        public bool Editable
        {
            [SecuritySafeCritical]
            [return: MarshalAs(UnmanagedType.U1)]
            get { return pInterface.Editable; }
        }

        /// <summary>
        ///     Gets a boolean value indicating whether or not this library has changed since it was created or saved.
        /// </summary>
        public bool Dirty
        {
            // Read live from COM on each access; nothing is tracked on the managed side.
            [SecuritySafeCritical]
            [return: MarshalAs(UnmanagedType.U1)]
            get { return pInterface.Dirty; }
        }

        /// <summary>
        ///     Gets (or sets) a string name associated with this library.
        /// </summary>
        public string Name
        {
            [SecuritySafeCritical]
            get { return pInterface.Name; }
            // The setter writes the new name straight to the COM library with no checks in the
            // wrapper.
            [SecuritySafeCritical] set { pInterface.Name = value; }
        }

        /// <summary>
        ///     Saves the library to a file.
        /// </summary>
        /// <param name="Library">
        ///     The full path filename of the library to save to.
        /// </param>
        [SecuritySafeCritical]
        public void Save([In] string Library, [In] [DefaultParameterValue(null)] [Optional] Document EmbeddingDocument, [In] [DefaultParameterValue(null)] [Optional] SettingManager SettingManager)
        {
            // The path string is passed unchanged. The two optional wrappers default to null and
            // are converted to their interfaces before the COM call.
            pInterface.Save(Library, DocumentMarshaler.ClassToInterface(EmbeddingDocument), SettingManagerClassMarshaler.ClassToInterface(SettingManager));
        }

        /// <summary>
        ///     Adds a template to this library.
        /// </summary>
        /// <param name="PageOrTemplateFile">
        ///     String name of a templates file, or a <c>Page</c> object.
        /// </param>
        /// <param name="Folder">
        ///     String name of the category that the template should belong to.
        /// </param>
        /// <param name="FormTemplate">
        ///     An <c>FormTemplate</c> representing the newly added templates.
        /// </param>
        [SecuritySafeCritical]
        public void Add([In] object PageOrTemplateFile, [In] [DefaultParameterValue("0")] [Optional] string Folder, out FormTemplate FormTemplate)
        {
            // PageOrTemplateFile is typed object so it can carry either form named in its
            // documentation, and it is converted before the COM call. When Folder is omitted, the
            // literal string "0" is passed.
            FormTemplate = FormTemplateMarshaler.InterfaceToClass(pInterface.Add(PageClassMarshaler.ObjectToObject(PageOrTemplateFile), Folder));
        }

        /// <summary>
        ///     Removes a template from this library.
        /// </summary>
        /// <param name="IndexOrFormTemplate">
        ///     The <c>IndexOrFormTemplate</c> is an index or a FormTeplate object.
        /// </param>
        [SecuritySafeCritical]
        public void Remove([In] object IndexOrFormTemplate)
        {
            // The argument is converted and passed on; the wrapper checks neither its type nor an
            // index range, so any error comes from COM.
            pInterface.Remove(FormTemplateClassMarshaler.ObjectToObject(IndexOrFormTemplate));
        }

        /// <summary>
        ///     Gets a form template by its unique id.
        /// </summary>
        /// <param name="ID">
        ///     The unique id of the item.
        /// </param>
        /// <param name="FormTemplate">
        ///     An <c>FormTemplate</c> object representing specified template.
        /// </param>
        [SecuritySafeCritical]
        public void ItemByUniqueID([In] IntPtr ID, out FormTemplate FormTemplate)
        {
            // The ID has the same IntPtr type as the UniqueID properties, so a value read from a
            // FormTemplate's UniqueID can be passed here directly.
            FormTemplate = FormTemplateMarshaler.InterfaceToClass(pInterface.ItemByUniqueID(ID));
        }

        /// <summary>
        ///     Match finds templates in the library that match the supplied search criteria.
        /// </summary>
        /// <param name="Page">
        ///     Optional <c>Page</c> object, specified when a page search is desired.
        /// </param>
        /// <param name="Folder">
        ///     Optional substring value, used to filter for just templates which match the
        ///     given folder.
        /// </param>
        /// <param name="Name">
        ///     Optional substring value, used to filter for just templates which match the
        ///     given name.
        /// </param>
        /// <param name="FirstPage">
        ///     Optional integer value, used to filter for just templates which match the
        ///     given page count.
        /// </param>
        /// <param name="LastPage">
        ///     Optional integer value, used to filter for just templates which match the
        ///     given  page count.
        /// </param>
        /// <param name="FormTemplates">
        ///     A <c>MatchingFormTemplates</c> object containing the templates which match the
        ///     requested criteria.
        /// </param>
        [SecuritySafeCritical]
        public void Match([In] Page Page, [In] [DefaultParameterValue("0")] [Optional] string Folder, [In] [DefaultParameterValue("0")] [Optional] string Name, [In] [DefaultParameterValue(-1)] [Optional] int FirstPage, [In] [DefaultParameterValue(-1)] [Optional] int LastPage, out MatchingFormTemplates FormTemplates)
        {
            // Omitted optional arguments reach COM as their declared defaults: "0" for both
            // strings and -1 for both page numbers. The wrapper does not interpret them. The
            // result is a MatchingFormTemplates wrapper that holds its own COM reference until it
            // is disposed.
            FormTemplates = MatchingFormTemplatesMarshaler.InterfaceToClass(pInterface.Match(PageClassMarshaler.ClassToInterface(Page), Folder, Name, FirstPage, LastPage));
        }

        /// <summary>
        ///     Specifies the event handler for the <c>TemplateAdded</c> event.
        /// </summary>
        public delegate void TemplateAddedHandler(FormTemplate FormTemplate, IntPtr UniqueID);

        /// <summary>
        /// Each add stores the delegate first and then calls Advise, so the combined handler is
        /// already in place when the shared connection starts delivering. Each remove drops the
        /// delegate and calls Unadvise to lower the shared count.
        /// </summary>
        public event TemplateAddedHandler OnTemplateAdded
        {
            [SecuritySafeCritical]
            add
            {
                pTemplateAddedHandler = (TemplateAddedHandler) Delegate.Combine(pTemplateAddedHandler, value);
                Advise(typeof(IFormTemplateLibraryEvents), ref iCookieIFormTemplateLibraryEvents, ref iCookieIFormTemplateLibraryEventsRefCount, pIFormTemplateLibraryEventsClass);
            }
            [SecuritySafeCritical]
            remove
            {
                if (pTemplateAddedHandler != (pTemplateAddedHandler = (TemplateAddedHandler) Delegate.Remove(pTemplateAddedHandler, value)))
                    Unadvise(typeof(IFormTemplateLibraryEvents), ref iCookieIFormTemplateLibraryEvents, ref iCookieIFormTemplateLibraryEventsRefCount);
            }
        }

        /// <summary>
        /// Internal so that the nested sink can read it through pParent when TemplateAdded fires;
        /// null means that no handler is subscribed.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal TemplateAddedHandler pTemplateAddedHandler;

        /// <summary>
        ///     Specifies the event handler for the <c>TemplateRemoved</c> event.
        /// </summary>
        public delegate void TemplateRemovedHandler(FormTemplate FormTemplate, IntPtr UniqueID);

        /// <summary>
        /// Shares its cookie and count with the other four events. Subscribing here while another
        /// event already has a handler only raises the count and opens no new COM connection.
        /// </summary>
        public event TemplateRemovedHandler OnTemplateRemoved
        {
            [SecuritySafeCritical]
            add
            {
                pTemplateRemovedHandler = (TemplateRemovedHandler) Delegate.Combine(pTemplateRemovedHandler, value);
                Advise(typeof(IFormTemplateLibraryEvents), ref iCookieIFormTemplateLibraryEvents, ref iCookieIFormTemplateLibraryEventsRefCount, pIFormTemplateLibraryEventsClass);
            }
            [SecuritySafeCritical]
            remove
            {
                if (pTemplateRemovedHandler != (pTemplateRemovedHandler = (TemplateRemovedHandler) Delegate.Remove(pTemplateRemovedHandler, value)))
                    Unadvise(typeof(IFormTemplateLibraryEvents), ref iCookieIFormTemplateLibraryEvents, ref iCookieIFormTemplateLibraryEventsRefCount);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal TemplateRemovedHandler pTemplateRemovedHandler;

        /// <summary>
        ///     Specifies the event handler for the <c>TemplateNameChanged</c> event.
        /// </summary>
        public delegate void TemplateNameChangedHandler(FormTemplate FormTemplate, IntPtr UniqueID, string Name);

        /// <summary>
        /// Follows the same add-then-Advise and remove-then-Unadvise order as OnTemplateAdded, with
        /// the same shared cookie and count.
        /// </summary>
        public event TemplateNameChangedHandler OnTemplateNameChanged
        {
            [SecuritySafeCritical]
            add
            {
                pTemplateNameChangedHandler = (TemplateNameChangedHandler) Delegate.Combine(pTemplateNameChangedHandler, value);
                Advise(typeof(IFormTemplateLibraryEvents), ref iCookieIFormTemplateLibraryEvents, ref iCookieIFormTemplateLibraryEventsRefCount, pIFormTemplateLibraryEventsClass);
            }
            [SecuritySafeCritical]
            remove
            {
                if (pTemplateNameChangedHandler != (pTemplateNameChangedHandler = (TemplateNameChangedHandler) Delegate.Remove(pTemplateNameChangedHandler, value)))
                    Unadvise(typeof(IFormTemplateLibraryEvents), ref iCookieIFormTemplateLibraryEvents, ref iCookieIFormTemplateLibraryEventsRefCount);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal TemplateNameChangedHandler pTemplateNameChangedHandler;

        /// <summary>
        ///     Specifies the event handler for the <c>TemplateFolderChanged</c> event.
        /// </summary>
        public delegate void TemplateFolderChangedHandler(FormTemplate FormTemplate, IntPtr UniqueID, string Folder);

        /// <summary>
        /// Uses the shared connection like the other events; Unadvise runs on every remove,
        /// including removes of handlers on other events.
        /// </summary>
        public event TemplateFolderChangedHandler OnTemplateFolderChanged
        {
            [SecuritySafeCritical]
            add
            {
                pTemplateFolderChangedHandler = (TemplateFolderChangedHandler) Delegate.Combine(pTemplateFolderChangedHandler, value);
                Advise(typeof(IFormTemplateLibraryEvents), ref iCookieIFormTemplateLibraryEvents, ref iCookieIFormTemplateLibraryEventsRefCount, pIFormTemplateLibraryEventsClass);
            }
            [SecuritySafeCritical]
            remove
            {
                if (pTemplateFolderChangedHandler != (pTemplateFolderChangedHandler = (TemplateFolderChangedHandler) Delegate.Remove(pTemplateFolderChangedHandler, value)))
                    Unadvise(typeof(IFormTemplateLibraryEvents), ref iCookieIFormTemplateLibraryEvents, ref iCookieIFormTemplateLibraryEventsRefCount);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal TemplateFolderChangedHandler pTemplateFolderChangedHandler;

        /// <summary>
        ///     Specifies the event handler for the <c>TemplatePageChanged</c> event.
        /// </summary>
        public delegate void TemplatePageChangedHandler(FormTemplate FormTemplate, IntPtr UniqueID, int Page);

        /// <summary>
        /// Last of the five events on the shared connection; its handler also receives the int Page
        /// value that the COM event passed.
        /// </summary>
        public event TemplatePageChangedHandler OnTemplatePageChanged
        {
            [SecuritySafeCritical]
            add
            {
                pTemplatePageChangedHandler = (TemplatePageChangedHandler) Delegate.Combine(pTemplatePageChangedHandler, value);
                Advise(typeof(IFormTemplateLibraryEvents), ref iCookieIFormTemplateLibraryEvents, ref iCookieIFormTemplateLibraryEventsRefCount, pIFormTemplateLibraryEventsClass);
            }
            [SecuritySafeCritical]
            remove
            {
                if (pTemplatePageChangedHandler != (pTemplatePageChangedHandler = (TemplatePageChangedHandler) Delegate.Remove(pTemplatePageChangedHandler, value)))
                    Unadvise(typeof(IFormTemplateLibraryEvents), ref iCookieIFormTemplateLibraryEvents, ref iCookieIFormTemplateLibraryEventsRefCount);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal TemplatePageChangedHandler pTemplatePageChangedHandler;

        /// <summary>
        ///     Subscribes to a connection point.
        /// </summary>
        /// <param name="type">
        ///     The type of connectoin point to subscribe to.
        /// </param>
        /// <param name="iCookie">
        ///     The advise cookie object.
        /// </param>
        /// <param name="iRefCount">
        ///     The reference count object.
        /// </param>
        /// <param name="pEvents">
        ///     The events object.
        /// </param>
        [SecuritySafeCritical]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Advise(Type type, ref int iCookie, ref int iRefCount, object pEvents)
        {
            // Locking the instance serialises Advise and Unadvise, so two threads subscribing at
            // once cannot both see a zero cookie and connect twice. The lock covers only the
            // cookie and the count, not the handler fields.
            Monitor.Enter(this);
            try
            {
                // A zero cookie means there is no connection yet. The connection point is found by
                // the GUID of the events interface type, and the sink is advised on it.
                if (iCookie == 0)
                {
                    System.Runtime.InteropServices.ComTypes.IConnectionPoint iConnectionPoint = null;
                    // This cast requires the COM object to also implement
                    // IConnectionPointContainer; otherwise it throws InvalidCastException.
                    var iConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pInterface;
                    Guid guid = type.GUID;
                    iConnectionPointContainer.FindConnectionPoint(ref guid, out iConnectionPoint);
                    iConnectionPoint.Advise(pEvents, out iCookie);
                    // The connection point's runtime callable wrapper is released at once, because
                    // only the cookie is needed to unadvise later.
                    Marshal.ReleaseComObject(iConnectionPoint);
                    // The count rises only when COM returned a nonzero cookie. Example: the first
                    // subscription leaves a nonzero cookie and a count of 1.
                    if (iCookie != 0)
                        iRefCount = iRefCount + 1;
                }
                else
                {
                    // Already connected, so only the count rises. Example: a second subscription,
                    // to any of the five events, takes the count from 1 to 2.
                    iRefCount = iRefCount + 1;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        ///     Unsubscribes from a connection point.
        /// </summary>
        /// <param name="type">
        ///     The type of the connection point to unsubscribe to.
        /// </param>
        /// <param name="iCookie">
        ///     The advise cookie object.
        /// </param>
        /// <param name="iRefCount">
        ///     The reference count object.
        /// </param>
        [SecuritySafeCritical]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Unadvise(Type type, ref int iCookie, ref int iRefCount)
        {
            Monitor.Enter(this);
            try
            {
                // Only the call holding the last counted subscription tears the connection down.
                // Continuing the example, removing one of two handlers takes the count from 2 to 1
                // and keeps the connection. Removing the other finds a count of 1, unadvises, and
                // ends with a cookie of 0 and a count of 0.
                if (iCookie != 0 && iRefCount == 1)
                {
                    System.Runtime.InteropServices.ComTypes.IConnectionPoint iConnectionPoint = null;
                    var iConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pInterface;
                    Guid guid = type.GUID;
                    iConnectionPointContainer.FindConnectionPoint(ref guid, out iConnectionPoint);
                    iConnectionPoint.Unadvise(iCookie);
                    Marshal.ReleaseComObject(iConnectionPoint);
                    // Resetting the cookie to zero makes the next Advise go through the full
                    // connect branch again.
                    iCookie = 0;
                }

                // The decrement runs on every call that finds a positive count, whether or not the
                // connection was torn down above.
                if (iRefCount > 0)
                    iRefCount = iRefCount - 1;
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Cookie returned by the connection point's Advise; zero means there is no connection.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)] [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIFormTemplateLibraryEvents;

        /// <summary>
        /// Number of counted subscriptions across all five events on the shared connection.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal int iCookieIFormTemplateLibraryEventsRefCount;

        /// <summary>
        /// The single sink instance created by the constructor and passed to Advise.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal IFormTemplateLibraryEventsClass pIFormTemplateLibraryEventsClass;

        /// <summary>
        /// The object handed to COM as the IFormTemplateLibraryEvents receiver. COM calls its Fire
        /// methods, and each one dispatches to the matching handler field of pParent.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class IFormTemplateLibraryEventsClass : CEventClass, IFormTemplateLibraryEvents
        {
            /// <summary>
            /// Set by the constructor. The Fire methods read the parent's handler fields through it
            /// each time they run, so handlers added after the sink was created are still reached.
            /// </summary>
            public FormTemplateLibrary pParent;

            [SecuritySafeCritical]
            public IFormTemplateLibraryEventsClass(FormTemplateLibrary pparent)
            {
                pParent = pparent;
            }

            [SecuritySafeCritical]
            public virtual void FireTemplateAdded(IFormTemplate FormTemplate, IntPtr UniqueID)
            {
                // Handlers are invoked one by one from the invocation list rather than through the
                // combined delegate. An exception from one handler is caught and dropped, and the
                // remaining handlers still run.
                if (pParent.pTemplateAddedHandler != null)
                {
                    var list = pParent.pTemplateAddedHandler.GetInvocationList();
                    for (int i = 0; i < list.Length; i++)
                    {
                        Delegate handler = list[i];
                        if (handler != null)
                        {
                            // The argument is built separately for each handler inside the try. An
                            // exception while building it is therefore swallowed as well, and the
                            // loop moves on.
                            try
                            {
                                ((TemplateAddedHandler) handler)(FormTemplateMarshaler.InterfaceToClass(AddRef(FormTemplate) as IFormTemplate), UniqueID);
                            }
                            catch
                            {
                            }
                        }
                    }
                }

                // Release is called once, after the loop, on the template that COM passed in,
                // whether or not any handler was subscribed.
                Release(FormTemplate);
            }

            [SecuritySafeCritical]
            public virtual void FireTemplateRemoved(IFormTemplate FormTemplate, IntPtr UniqueID)
            {
                // Same dispatch as FireTemplateAdded, reading pTemplateRemovedHandler and ending
                // with one Release.
                if (pParent.pTemplateRemovedHandler != null)
                {
                    var list = pParent.pTemplateRemovedHandler.GetInvocationList();
                    for (int i = 0; i < list.Length; i++)
                    {
                        Delegate handler = list[i];
                        if (handler != null)
                        {
                            try
                            {
                                ((TemplateRemovedHandler) handler)(FormTemplateMarshaler.InterfaceToClass(AddRef(FormTemplate) as IFormTemplate), UniqueID);
                            }
                            catch
                            {
                            }
                        }
                    }
                }

                Release(FormTemplate);
            }

            [SecuritySafeCritical]
            public virtual void FireTemplateNameChanged(IFormTemplate FormTemplate, IntPtr UniqueID, string Name)
            {
                // Same dispatch again; the string Name from COM is passed unchanged to every
                // handler.
                if (pParent.pTemplateNameChangedHandler != null)
                {
                    var list = pParent.pTemplateNameChangedHandler.GetInvocationList();
                    for (int i = 0; i < list.Length; i++)
                    {
                        Delegate handler = list[i];
                        if (handler != null)
                        {
                            try
                            {
                                ((TemplateNameChangedHandler) handler)(FormTemplateMarshaler.InterfaceToClass(AddRef(FormTemplate) as IFormTemplate), UniqueID, Name);
                            }
                            catch
                            {
                            }
                        }
                    }
                }

                Release(FormTemplate);
            }

            [SecuritySafeCritical]
            public virtual void FireTemplateFolderChanged(IFormTemplate FormTemplate, IntPtr UniqueID, string Folder)
            {
                // Same dispatch; the string Folder from COM is passed unchanged to every handler.
                if (pParent.pTemplateFolderChangedHandler != null)
                {
                    var list = pParent.pTemplateFolderChangedHandler.GetInvocationList();
                    for (int i = 0; i < list.Length; i++)
                    {
                        Delegate handler = list[i];
                        if (handler != null)
                        {
                            try
                            {
                                ((TemplateFolderChangedHandler) handler)(FormTemplateMarshaler.InterfaceToClass(AddRef(FormTemplate) as IFormTemplate), UniqueID, Folder);
                            }
                            catch
                            {
                            }
                        }
                    }
                }

                Release(FormTemplate);
            }

            [SecuritySafeCritical]
            public virtual void FireTemplatePageChanged(IFormTemplate FormTemplate, IntPtr UniqueID, int Page)
            {
                if (pParent.pTemplatePageChangedHandler != null)
                {
                    var list = pParent.pTemplatePageChangedHandler.GetInvocationList();
                    for (int i = 0; i < list.Length; i++)
                    {
                        Delegate handler = list[i];
                        if (handler != null)
                        {
                            // Invoke here is the same call as the direct delegate calls in the
                            // other Fire methods.
                            try
                            {
                                ((TemplatePageChangedHandler) handler).Invoke(FormTemplateMarshaler.InterfaceToClass(AddRef(FormTemplate) as IFormTemplate), UniqueID, Page);
                            }
                            catch
                            {
                            }
                        }
                    }
                }

                Release(FormTemplate);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // true takes the plain release, and false takes the traced release that first writes
            // strStack. Both set the interface to null.
            if (disposing)
            {
                lock (this)
                {
                    if (iCookieIFormTemplateLibraryEvents != 0)
                    {
                        iCookieIFormTemplateLibraryEventsRefCount = 1;
                        Unadvise(typeof(IFormTemplateLibraryEvents), ref iCookieIFormTemplateLibraryEvents, ref iCookieIFormTemplateLibraryEventsRefCount);
                    }
                }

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
            // After the COM reference has been released, the runtime is told not to run a
            // finalizer for this object.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
