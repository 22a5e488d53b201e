/*
 * Wraps the engine's recognition-language collection: it counts, indexes and enumerates languages,
 * switches all of them on or off, checks arrays of character codes against the languages, and
 * relays the engine's language-changed notifications to .NET handlers. Subscribing to
 * OnLanguageChanged combines the handler into a delegate field and, for the first subscriber,
 * connects the nested sink class to the COM object's connection point through Advise; the engine
 * then calls the sink, which walks the delegate's invocation list. A reference count lets many
 * handlers share one connection, and Unadvise disconnects only when the last one leaves. Dispose
 * releases the collection interface.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Threading;
    using System.Collections;
    
    /// <summary>
    /// Supports access to recognition language objects, which correspond to the recognition languages (if any) that are predefined or predefinable for the document.
    /// </summary>
    public class RecognitionLanguages : IproPlusClass, System.IDisposable
    {
        /// <summary>
        /// [GetExpress] Delegate to LanguageChanged event.
        /// [SetExpress] Delegate to LanguageChanged event.
        /// </summary>
        /// <param name="Language">
        /// [In] Specifies the language to be enabled or disabled.
        /// </param>
        /// <param name="Enabled">
        /// [In] Set TRUE to enable the language; set FALSE to disable it.
        /// </param>
        public delegate void LanguageChangedHandler(Normenex.JalveRix.CSDK.IproPlus.LANGUAGES Language, [MarshalAs(UnmanagedType.U1)] bool Enabled);
        /// <summary>
        /// Supports the internal implementation of the interface this class represents.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class IRecognitionLanguagesEventsClass : Normenex.JalveRix.CSDK.IproPlus.CEventClass, Normenex.JalveRix.CSDK.IproPlus.IRecognitionLanguagesEvents
        {
            /// <summary>
            /// Back-reference used at fire time to read the parent's current delegate field; set
            /// once in the constructor.
            /// </summary>
            public RecognitionLanguages pParent;
            public IRecognitionLanguagesEventsClass(Normenex.JalveRix.CSDK.IproPlus.RecognitionLanguages pparent)
            {
                pParent = pparent;
            }
            /// <summary>
            /// Called by the engine through the connection point. It reads the parent's delegate at
            /// fire time, so handlers added or removed while already connected are honored without
            /// reconnecting.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            public virtual void FireLanguageChanged(Normenex.JalveRix.CSDK.IproPlus.LANGUAGES Language, [MarshalAs(UnmanagedType.U1)] bool Enabled)
            {
                if (pParent.pLanguageChangedHandler != null)
                {
                    int iIndex;
                    System.Delegate pDelegate;
                    System.Delegate[] pdel;
                    // The invocation list is copied into an array before any handler runs, so a
                    // handler that subscribes or unsubscribes during the call changes the field
                    // but not this loop.
                    pdel = pParent.pLanguageChangedHandler.GetInvocationList();
                    for (iIndex = 0; iIndex < pdel.Length; iIndex++)
                    {
                        pDelegate = pdel[iIndex];
                        if (pDelegate != null)
                        {
                            // Each handler runs in its own try with an empty catch: an exception
                            // from one is discarded, the rest still run, and nothing propagates
                            // back into the engine's call.
                            try
                            {
                                ((Normenex.JalveRix.CSDK.IproPlus.RecognitionLanguages.LanguageChangedHandler)pDelegate)(Language, Enabled);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Connection-point cookie; 0 serves as the not-connected marker, and Advise replaces it
        /// with the value the connection point returns.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIRecognitionLanguagesEvents;
        /// <summary>
        /// Number of subscriptions sharing the cookie. Example: adding two handlers connects once
        /// and reaches 2; removing one drops it to 1 with the connection kept; removing the second
        /// finds 1, disconnects, resets the cookie to 0 and ends at 0.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIRecognitionLanguagesEventsRefCount;
        /// <summary>
        /// A single sink created in the constructor and reused for every Advise, so each connection
        /// hands the engine the same object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal RecognitionLanguages.IRecognitionLanguagesEventsClass pIRecognitionLanguagesEventsClass;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IRecognitionLanguages pInterface;
        /// <summary>
        /// Multicast delegate of all subscribed handlers; null when none are subscribed, which
        /// FireLanguageChanged checks before reading the list.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal RecognitionLanguages.LanguageChangedHandler pLanguageChangedHandler;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            get
            {
                return pInterface;
            }
        }
        /// <summary>
        /// Starts disconnected with no handlers and creates the sink up front, so the event
        /// accessors can pass it to Advise without a null check.
        /// </summary>
        internal RecognitionLanguages(object p)
        {
            strStack = null;
            pInterface = (IRecognitionLanguages)p;
            Normenex.JalveRix.CSDK.IproPlus.CDebugObjects.Debug(this);
            iCookieIRecognitionLanguagesEvents = 0;
            iCookieIRecognitionLanguagesEventsRefCount = 0;
            pLanguageChangedHandler = null;
            pIRecognitionLanguagesEventsClass = new RecognitionLanguages.IRecognitionLanguagesEventsClass(this);
        }
        /// <summary>
        /// Explicit-dispose path: releases the collection interface, swallowing any exception, and
        /// clears the field so a repeated call skips the release.
        /// </summary>
        private void DisposeInterface()
        {
            try
            {
                IRecognitionLanguages pore;
                pore = pInterface;
                if (pore != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pore);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// Finalizer path: the same release, preceded by writing any stored stack text to the debug
        /// output.
        /// </summary>
        private void FinalizeInterface()
        {
            if (strStack != null)
                System.Diagnostics.Debug.Write(strStack);
            try
            {
                IRecognitionLanguages pore;
                pore = pInterface;
                if (pore != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pore);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// [GetExpress] Enables enumerating through the recognition language objects.
        /// [SetExpress] not supported.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            // Wraps the engine's own enumerator, a new one on each call. Because this public
            // GetEnumerator exists, C# foreach works on the collection even though IEnumerable is
            // not implemented; items arrive typed as object through IEnumerator.Current.
            return ((System.Collections.IEnumerator)(new RecognitionLanguageEnumerator(pInterface.GetEnumerator())));
        }
        /// <summary>
        /// [GetExpress] Enables accessing recognition language objects by index in IRecognitionLanguages::Count.
        /// [SetExpress] not supported.
        /// </summary>
        public void GetItem(int Index, out Normenex.JalveRix.CSDK.IproPlus.RecognitionLanguage Language)
        {
            Normenex.JalveRix.CSDK.IproPlus.RecognitionLanguage pol;
            Normenex.JalveRix.CSDK.IproPlus.IRecognitionLanguage LANGUAGE;
            // Index is forwarded unchanged to the COM indexer with no range check on this side; a
            // null reply becomes a null out value.
            LANGUAGE = pInterface[Index];
            if (LANGUAGE != null)
                pol = new Normenex.JalveRix.CSDK.IproPlus.RecognitionLanguage((object)LANGUAGE);
            else
                pol = null;
            Language = pol;
        }
        /// <summary>
        /// [GetExpress] Returns the available number of recognition language objects that can be accessed by index.
        /// [SetExpress] not supported.
        /// </summary>
        public int Count
        {
            get
            {
                return pInterface.Count;
            }
        }
        /// <summary>
        /// [GetExpress] Returns the IEngine parent object.
        /// [SetExpress] not supported.
        /// </summary>
        public void GetEngine(out Normenex.JalveRix.CSDK.IproPlus.Engine Engine)
        {
            Normenex.JalveRix.CSDK.IproPlus.Engine pol;
            Normenex.JalveRix.CSDK.IproPlus.IEngine ENGINE;
            ENGINE = pInterface.Engine;
            if (ENGINE != null)
                pol = new Normenex.JalveRix.CSDK.IproPlus.Engine((object)ENGINE);
            else
                pol = null;
            Engine = pol;
        }
        /// <summary>
        /// [GetExpress] Returns the IDocument parent object.
        /// [SetExpress] not supported.
        /// </summary>
        public void GetDocument(out Normenex.JalveRix.CSDK.IproPlus.Document Document)
        {
            Normenex.JalveRix.CSDK.IproPlus.Document pol;
            Normenex.JalveRix.CSDK.IproPlus.IDocument DOCUMENT;
            DOCUMENT = pInterface.Document;
            if (DOCUMENT != null)
                pol = new Normenex.JalveRix.CSDK.IproPlus.Document(DOCUMENT);
            else
                pol = null;
            Document = pol;
        }
        /// <summary>
        /// Disables all recognition languages.
        /// </summary>
        public void DisableAll()
        {
            // One call to the engine, not a loop over each language's Enabled setter.
            pInterface.DisableAll();
        }
        /// <summary>
        /// Enables all recognition languages.
        /// </summary>
        public void EnableAll()
        {
            pInterface.EnableAll();
        }
        /// <summary>
        /// Returns an array of boolean values.
        /// </summary>
        public bool[] SupportedCharacters([In] ushort[] Characters)
        {
            // The ushort codes are passed as given and the bool array comes back from the engine
            // as is; this wrapper does no per-character work.
            return pInterface.SupportedCharacters(Characters);
        }
        /// <summary>
        /// Returns an array of boolean values.
        /// </summary>
        public bool[] EnabledCharacters([In] ushort[] Characters)
        {
            // Same shape as SupportedCharacters, answered by the engine's EnabledCharacters call.
            return pInterface.EnabledCharacters(Characters);
        }
        /// <summary>
        /// [GetExpress] Customize this callback to be notified when the state of a recognition language is changed (i.e Language is enabled or disabled).
        /// </summary>
        public event RecognitionLanguages.LanguageChangedHandler OnLanguageChanged
        {
            // Combines first and then calls Advise, so the handler is already in the delegate
            // before a new connection can deliver a call. Advise connects only when the cookie is
            // 0 and otherwise just raises the count.
            add
            {
                pLanguageChangedHandler = (RecognitionLanguages.LanguageChangedHandler)System.Delegate.Combine(pLanguageChangedHandler, value);
                Advise(typeof(Normenex.JalveRix.CSDK.IproPlus.IRecognitionLanguagesEvents), ref iCookieIRecognitionLanguagesEvents, ref iCookieIRecognitionLanguagesEventsRefCount, pIRecognitionLanguagesEventsClass);
            }
            // Removes the delegate, then lets Unadvise lower the count and disconnect when this
            // was the last subscription.
            remove
            {
                if (pLanguageChangedHandler != (pLanguageChangedHandler = (RecognitionLanguages.LanguageChangedHandler)System.Delegate.Remove(pLanguageChangedHandler, value)))
                    Unadvise(typeof(Normenex.JalveRix.CSDK.IproPlus.IRecognitionLanguagesEvents), ref iCookieIRecognitionLanguagesEvents, ref iCookieIRecognitionLanguagesEventsRefCount);
            }
        }
        /// <summary>
        /// Holds the instance monitor so two threads subscribing at once cannot both see cookie 0
        /// and connect twice. The GUID of the events interface type, taken from type.GUID, selects
        /// the connection point, which is released right after Advise because only the cookie is
        /// needed later.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Advise(System.Type type, ref int iCookie, ref int iRefCount, object pEvents)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (iCookie == 0)
                {
                    IConnectionPointContainer pPoints;
                    IConnectionPoint pPoint;
                    System.Guid gType;
                    pPoints = (IConnectionPointContainer)pInterface;
                    gType = type.GUID;
                    pPoints.FindConnectionPoint(ref gType, out pPoint);
                    pPoint.Advise(pEvents, out iCookie);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pPoint);
                    // The count starts only when a non-zero cookie came back, so a failed
                    // connection leaves it at 0 and the next subscriber tries again.
                    if (iCookie != 0)
                        iRefCount++;
                }
                else
                    iRefCount++;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Uses the same lock as Advise. It disconnects only when the count is exactly 1 with a
        /// live cookie, looking the connection point up again by GUID, and resets the cookie to 0
        /// so a later Advise reconnects.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Unadvise(System.Type type, ref int iCookie, ref int iRefCount)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((iCookie != 0) && (iRefCount == 1))
                {
                    IConnectionPointContainer pPoints;
                    IConnectionPoint pPoint;
                    System.Guid gType;
                    pPoints = (IConnectionPointContainer)pInterface;
                    gType = type.GUID;
                    pPoints.FindConnectionPoint(ref gType, out pPoint);
                    pPoint.Unadvise(iCookie);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pPoint);
                    iCookie = 0;
                }
                // Decremented on every call that finds a positive count, including the one that
                // disconnected, so that case ends at 0.
                if (iRefCount > 0)
                    iRefCount--;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Called automatically before this object is destructed to perform deallocation tasks.
        /// </summary>
        /// <param name="p">
        /// True if called from an explicit Dispose() call.
        /// </param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            // True for an explicit Dispose, false from the finalizer; both release the interface.
            if (p)
            {
                if (iCookieIRecognitionLanguagesEvents != 0)
                {
                    iCookieIRecognitionLanguagesEventsRefCount = 1;
                    try
                    {
                        Unadvise(typeof(Normenex.JalveRix.CSDK.IproPlus.IRecognitionLanguagesEvents), ref iCookieIRecognitionLanguagesEvents, ref iCookieIRecognitionLanguagesEventsRefCount);
                    }
                    catch
                    {
                    }
                }
                DisposeInterface();
            }
            else
                FinalizeInterface();
        }
        public void Dispose()
        {
            Dispose(true);
            // Stops the finalizer from releasing again or printing stack text after an explicit
            // Dispose.
            System.GC.SuppressFinalize(this);
        }
        ~RecognitionLanguages()
        {
            Dispose(false);
        }
    }
}
