/*
 * Wraps one engine recognition-language COM object so .NET code can read its identifiers, names,
 * module flags, script group and continent, switch whether the engine uses it, and reach its
 * parent engine and document. Every property forwards straight to the wrapped interface with no
 * caching, so each read reflects the engine's current state. The constructor takes the interface
 * reference, and Dispose or the finalizer releases it through ReleaseComObject and clears the
 * field, after which any member access throws NullReferenceException.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    using System;
    using System.Runtime.InteropServices;
    using System.Diagnostics;
    using System.ComponentModel;
    
    /// <summary>
    /// Supports access and maintenance of specified recognition language information.
    /// </summary>
    public class RecognitionLanguage : IproPlusClass, System.IDisposable
    {
        /// <summary>
        /// The wrapped COM interface; null once the object has been disposed or finalized, and
        /// every public member dereferences it without a check.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IRecognitionLanguage pInterface;
        /// <summary>
        /// Hands the raw interface to the shared base class as object, which is null after
        /// disposal.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            get
            {
                return pInterface;
            }
        }
        /// <summary>
        /// Accepts an untyped reference and casts it, so an argument that does not implement
        /// IRecognitionLanguage throws InvalidCastException here rather than on first use.
        /// </summary>
        internal RecognitionLanguage(object p)
        {
            // FinalizeInterface writes this field to the debug output only when it is non-null, so
            // starting at null leaves nothing to print unless something assigns it later.
            strStack = null;
            pInterface = (IRecognitionLanguage)p;
            Normenex.JalveRix.CSDK.IproPlus.CDebugObjects.Debug(this);
        }
        /// <summary>
        /// Explicit-dispose path: releases the runtime callable wrapper and clears the field. Any
        /// exception from the release is swallowed so Dispose does not throw, and a second call
        /// finds the field null and skips the release.
        /// </summary>
        private void DisposeInterface()
        {
            try
            {
                IRecognitionLanguage pore;
                // The local copy makes the null check and the release act on the same reference.
                pore = pInterface;
                if (pore != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pore);
            }
            catch
            {
            }
            // Cleared outside the try so the wrapper counts as released even when ReleaseComObject
            // threw.
            pInterface = null;
        }
        /// <summary>
        /// Finalizer path: the same release as DisposeInterface, preceded by writing any stored
        /// stack text to the debug output, so an object that was finalized instead of disposed
        /// leaves that text in the debug log.
        /// </summary>
        private void FinalizeInterface()
        {
            if (strStack != null)
                System.Diagnostics.Debug.Write(strStack);
            try
            {
                IRecognitionLanguage pore;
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
        /// [GetExpress] Returns the recognition language ID.
        /// [SetExpress] not supported.
        /// </summary>
        public Normenex.JalveRix.CSDK.IproPlus.LANGUAGES ID
        {
            // No setter is declared here or on the name, module, group, continent and WinLangID
            // properties, so they can only be read.
            get
            {
                return pInterface.ID;
            }
        }
        /// <summary>
        /// [GetExpress] Returns the name (English short name) based on ISO 639.
        /// [SetExpress] not supported.
        /// </summary>
        public string Name
        {
            get
            {
                return pInterface.Name;
            }
        }
        /// <summary>
        /// [GetExpress] Returns the name (English short name) based on ISO 639-1.
        /// [SetExpress] not supported.
        /// </summary>
        public string Name_639_1
        {
            get
            {
                return pInterface.Name_639_1;
            }
        }
        /// <summary>
        /// [GetExpress] Returns the name (English short name) based on ISO 639-2 B.
        /// [SetExpress] not supported.
        /// </summary>
        public string Name_639_2B
        {
            get
            {
                return pInterface.Name_639_2B;
            }
        }
        /// <summary>
        /// [GetExpress] Returns the name (English short name) based on ISO 639-3.
        /// [SetExpress] not supported.
        /// </summary>
        public string Name_639_3
        {
            get
            {
                return pInterface.Name_639_3;
            }
        }
        /// <summary>
        /// [GetExpress] Returns the English name as defined in Windows.
        /// [SetExpress] not supported.
        /// </summary>
        public string Name_Win
        {
            get
            {
                return pInterface.Name_Win;
            }
        }
        /// <summary>
        /// [GetExpress] Returns the flags indicating the module(s) that support this recognition language.
        /// [SetExpress] not supported.
        /// </summary>
        public Normenex.JalveRix.CSDK.IproPlus.RM_FLAGS UsableModule
        {
            get
            {
                // The value comes straight from the engine and can name more than one module, so
                // test individual RM_FLAGS bits rather than comparing for equality.
                return pInterface.UsableModule;
            }
        }
        /// <summary>
        /// [GetExpress] Returns the information indicating the group of language scripts this language belongs to.
        /// [SetExpress] not supported.
        /// </summary>
        public Normenex.JalveRix.CSDK.IproPlus.BASIC_LANGUAGE_CHARSET LanguageGroup
        {
            get
            {
                return pInterface.LanguageGroup;
            }
        }
        /// <summary>
        /// [GetExpress] Returns the continent this language belongs to.
        /// [SetExpress] not supported.
        /// </summary>
        public Normenex.JalveRix.CSDK.IproPlus.CONTINENT Continent
        {
            get
            {
                return pInterface.Continent;
            }
        }
        /// <summary>
        /// [GetExpress] Returns the Windows language ID.
        /// [SetExpress] not supported.
        /// </summary>
        public int WinLangID
        {
            get
            {
                return pInterface.WinLangID;
            }
        }
        /// <summary>
        /// [GetExpress] Returns TRUE if this language is specified to be used, otherwise FALSE.
        /// [SetExpress] Configures the current status of this language while recognition so that the engine will or will not apply the language while recognition.
        /// </summary>
        public bool Enabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Not cached: each read asks the engine again.
                return pInterface.Enabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // The new state is passed straight to the engine; this wrapper keeps no copy and
                // raises no event itself.
                pInterface.Enabled = value;
            }
        }
        /// <summary>
        /// [GetExpress] Returns the IEngine parent object.
        /// [SetExpress] not supported.
        /// </summary>
        public void GetEngine(out Normenex.JalveRix.CSDK.IproPlus.Engine Engine)
        {
            // Builds a fresh Engine wrapper around the parent interface on every call, so two
            // calls give two distinct wrapper objects; a null parent from the engine yields a null
            // out value instead of a wrapper.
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
            // Same pattern as GetEngine: a new Document wrapper per call, or null when the engine
            // reports no parent document.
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
        /// Called automatically before this object is destructed to perform deallocation tasks.
        /// </summary>
        /// <param name="p">
        /// True if called from an explicit Dispose() call.
        /// </param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            // True selects the explicit path, false the finalizer path that also writes the stored
            // stack text; both release the interface the same way.
            if (p)
                DisposeInterface();
            else
                FinalizeInterface();
        }
        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after the release keeps the finalizer from running
            // FinalizeInterface and printing stack text for an object that was already disposed.
            System.GC.SuppressFinalize(this);
        }
        ~RecognitionLanguage()
        {
            // Runs only when Dispose was never called.
            Dispose(false);
        }
    }
}
