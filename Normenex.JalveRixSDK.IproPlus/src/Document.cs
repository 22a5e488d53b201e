/*
 * Wraps an OCR engine document COM object in a managed class, where nearly every method and
 * property forwards one call to the IDocument held in pInterface. Returned COM interfaces are
 * wrapped in new managed objects, and managed arguments are unwrapped to their interfaces. For
 * events, the constructor creates two nested sink objects; adding a handler combines it into a
 * delegate field and then advises the matching connection point, keeping one cookie and one add
 * count per sink interface, so the eight document events share one connection. When the engine
 * calls a sink, it walks the current handler list and swallows handler exceptions. Dispose
 * releases the COM object and sets pInterface to null, after which the forwarding members throw
 * NullReferenceException.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    using Normenex.JalveRix.CSDK.IproPlus;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    /// <summary>
    /// Equality and hashing follow the engine's UniqueID rather than object identity, so two
    /// separate wrappers whose engine documents report the same UniqueID compare equal and hash
    /// alike.
    /// </summary>
    public class Document : IproPlusClass, IDisposable
    {
        /// <summary>
        /// Connection cookie for the check-event sink; zero means no connection exists. Advise sets
        /// it on the first OnCheck subscription, and Unadvise sets it back to zero when the last
        /// counted subscription is removed.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal int iCookieIDocumentCheckEvents;
        /// <summary>
        /// Counts OnCheck add calls since the check sink was connected; Unadvise drops the
        /// connection only when this count is 1 at the time of a remove.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal int iCookieIDocumentCheckEventsRefCount;
        /// <summary>
        /// Cookie for the IDocumentEvents connection, shared by all eight document events, so a
        /// handler on any one of them keeps the single connection alive for the others.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal int iCookieIDocumentEvents;
        /// <summary>
        /// Add count shared across the eight document events; for example, one handler on
        /// OnDocumentLoaded plus one on OnTitleChanged gives 2, and the connection survives until
        /// both are removed.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal int iCookieIDocumentEventsRefCount;
        /// <summary>
        /// Check-event sink created once in the constructor and passed to Advise on every OnCheck
        /// add; its FireCheck reads pCheckHandler through the back reference to this document.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal IDocumentCheckEventsClass pIDocumentCheckEventsClass;
        /// <summary>
        /// Document-event sink, created once and shared by all eight document events; each of its
        /// Fire methods reads one of the handler fields below.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal IDocumentEventsClass pIDocumentEventsClass;
        /// <summary>
        /// The wrapped COM document; every public member dereferences it, and it is null after
        /// Dispose or when the constructor received null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal IDocument pInterface;
        /// <summary>
        /// Multicast delegate maintained by OnCheck's add and remove accessors; it is null while no
        /// handler is attached, which FireCheck tests before dispatching.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal CheckHandler pCheckHandler;
        /// <summary>
        /// This and the seven delegate fields below back the document events; each is changed only
        /// by its event's accessors and read by the matching Fire method of IDocumentEventsClass.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal CanContinueHandler pCanContinueHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal DocumentClosedHandler pDocumentClosedHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal DocumentLoadedHandler pDocumentLoadedHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal DocumentSavedHandler pDocumentSavedHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal StatisticsChangedHandler pStatisticsChangedHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal ThumbnailsChangedHandler pThumbnailsChangedHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal TitleChangedHandler pTitleChangedHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal ZoningSettingsChangedHandler pZoningSettingsChangedHandler;

        /// <summary>
        /// The cast to IDocument throws InvalidCastException for an object that does not implement
        /// it, while a null p passes the cast and leaves pInterface null. No connection point is
        /// advised here: both sinks exist from the start but are connected only when a handler is
        /// first added.
        /// </summary>
        internal Document(object p)
        {
            // Cleared so FinalizeInterface writes nothing to debug output unless strStack is set
            // later.
            this.strStack = null;
            this.pInterface = (IDocument) p;
            // Runs after pInterface is assigned, so the wrapper handed to CDebugObjects.Debug
            // already holds its interface.
            CDebugObjects.Debug(this);
            // Zeroed cookies and counts are the state Advise tests to decide whether a connection
            // must still be made.
            this.iCookieIDocumentEvents = 0;
            this.iCookieIDocumentEventsRefCount = 0;
            this.pDocumentLoadedHandler = null;
            this.pDocumentSavedHandler = null;
            this.pDocumentClosedHandler = null;
            this.pThumbnailsChangedHandler = null;
            this.pStatisticsChangedHandler = null;
            this.pTitleChangedHandler = null;
            this.pZoningSettingsChangedHandler = null;
            this.pCanContinueHandler = null;
            // Each sink keeps a back reference to this document so its Fire methods can reach the
            // handler fields when the engine raises an event.
            this.pIDocumentEventsClass = new IDocumentEventsClass(this);
            this.iCookieIDocumentCheckEvents = 0;
            this.iCookieIDocumentCheckEventsRefCount = 0;
            this.pCheckHandler = null;
            this.pIDocumentCheckEventsClass = new IDocumentCheckEventsClass(this);
        }

        /// <summary>
        /// Connects pEvents to the connection point whose interface GUID is type.GUID on the first
        /// call, and afterwards only counts. For example, the first add on OnDocumentLoaded finds
        /// cookie 0, advises, receives a cookie and moves the count from 0 to 1; a later add on
        /// OnTitleChanged finds the cookie set and moves the count to 2 without any COM call.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Advise(Type type, ref int iCookie, ref int iRefCount, object pEvents)
        {
            // Locking on the document instance stops two concurrent adds from both seeing a zero
            // cookie and advising twice; Unadvise takes the same lock, so adds and removes are
            // serialized.
            Monitor.Enter(this);
            try
            {
                if (iCookie == 0)
                {
                    Guid GUID;
                    // Casting the RCW queries the COM object for IConnectionPointContainer; if
                    // that fails, the exception propagates and the finally block still releases
                    // the lock.
                    IConnectionPointContainer icpc = (IConnectionPointContainer) this.pInterface;
                    IConnectionPoint ppCP = null;
                    GUID = type.GUID;
                    // A failing HRESULT from FindConnectionPoint is thrown as an exception by the
                    // ComTypes interface, so the following lines never run with an unset ppCP.
                    icpc.FindConnectionPoint(ref GUID, out ppCP);
                    ppCP.Advise(pEvents, out iCookie);
                    // The connection point RCW is released right away because only the cookie is
                    // kept; Unadvise looks the point up again by the same GUID.
                    Marshal.ReleaseComObject(ppCP);
                    // The count rises only for a nonzero cookie, so a zero cookie leaves the state
                    // as if nothing had been advised and the next add tries again.
                    if (iCookie != 0)
                    {
                        iRefCount++;
                    }
                }
                else
                {
                    // Already connected: the sink is already receiving calls, so only the count
                    // changes.
                    iRefCount++;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Pages is an [Optional] object; when a C# caller omits it, Type.Missing is passed and
        /// reaches COM as a missing VARIANT argument. The other methods below that take optional
        /// object arguments behave the same way.
        /// </summary>
        public void ApplyFormTemplate([In] string Name, [In, MarshalAs(UnmanagedType.U1)] bool Embedded, [In, Optional] object Pages)
        {
            this.pInterface.ApplyFormTemplate(Name, Embedded, Pages);
        }

        /// <summary>
        /// Same forwarding shape as ApplyFormTemplate; Name and Embedded go to the engine
        /// unchecked.
        /// </summary>
        public void ApplyPreprocessTemplate([In] string Name, [In, MarshalAs(UnmanagedType.U1)] bool Embedded, [In, Optional] object Pages)
        {
            this.pInterface.ApplyPreprocessTemplate(Name, Embedded, Pages);
        }

        /// <summary>
        /// Same forwarding shape as ApplyFormTemplate, including the Type.Missing default for
        /// Pages.
        /// </summary>
        public void ApplyZoneTemplate([In] string Name, [In, MarshalAs(UnmanagedType.U1)] bool Embedded, [In, Optional] object Pages)
        {
            this.pInterface.ApplyZoneTemplate(Name, Embedded, Pages);
        }

        /// <summary>
        /// Every CD method forwards its CD_TYPE selector and strings unchanged; no null or empty
        /// check happens on this side, so argument errors come back from the engine as COM
        /// exceptions.
        /// </summary>
        public void CDExport([In] CD_TYPE Type, [In] string Name, [In] string FileName)
        {
            this.pInterface.CDExport(Type, Name, FileName);
        }

        public void CDImport([In] CD_TYPE Type, [In] string Name, [In] string FileName)
        {
            this.pInterface.CDImport(Type, Name, FileName);
        }

        /// <summary>
        /// Forwarded count for the given CD_TYPE, read live from the engine on each call.
        /// </summary>
        public int CDCount([In] CD_TYPE Type)
        {
            return this.pInterface.CDCount(Type);
        }

        public object CDGetData([In] CD_TYPE Type, [In] string Name)
        {
            return this.pInterface.CDGetData(Type, Name);
        }

        /// <summary>
        /// Index is passed through unchecked; any range test is done by the engine.
        /// </summary>
        public string CDName([In] CD_TYPE Type, [In] int Index)
        {
            return this.pInterface.CDName(Type, Index);
        }

        /// <summary>
        /// Returns both the name and the full path from one engine call, filling both out
        /// parameters together.
        /// </summary>
        public void CDNameEx([In] CD_TYPE Type, [In] int Index, out string Name, out string FullPath)
        {
            this.pInterface.CDNameEx(Type, Index, out Name, out FullPath);
        }

        public void CDRemove([In] CD_TYPE Type, [In] string Name)
        {
            this.pInterface.CDRemove(Type, Name);
        }

        public void CDSetData([In] CD_TYPE Type, [In] string Name, [In] object Data)
        {
            this.pInterface.CDSetData(Type, Name, Data);
        }

        /// <summary>
        /// Direct forward; no wrapper state changes.
        /// </summary>
        public void CleanBuffers()
        {
            this.pInterface.CleanBuffers();
        }

        /// <summary>
        /// Forwarded only; the wrapper keeps no modified flag of its own, so Modified always reads
        /// the engine's value.
        /// </summary>
        public void ClearModified()
        {
            this.pInterface.ClearModified();
        }

        /// <summary>
        /// Close only forwards to the engine; it neither releases pInterface nor disconnects the
        /// event sinks, so releasing the COM object still requires Dispose.
        /// </summary>
        public void Close()
        {
            this.pInterface.Close();
        }

        /// <summary>
        /// The optional managed Converter is unwrapped to its COM interface, and null is passed
        /// when no converter is given; Pages becomes Type.Missing when omitted.
        /// </summary>
        public void ConvertResults([In, Optional, DefaultParameterValue("")] string FileName, [In, Optional, DefaultParameterValue((Converter) null)] Converter Converter, [In, Optional] object Pages)
        {
            IConverter iConverter;
            if (Converter != null)
            {
                iConverter = Converter.pInterface;
            }
            else
            {
                iConverter = null;
            }
            this.pInterface.ConvertResults(FileName, iConverter, Pages);
        }

        /// <summary>
        /// Receives true from Dispose() and selects DisposeManaged, while false selects
        /// FinalizeInterface, which also writes strStack to debug output. Both paths release
        /// pInterface and then set it to null, so a repeated call releases nothing further.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            if (p)
            {
                if (this.iCookieIDocumentCheckEvents != 0)
                {
                    this.iCookieIDocumentCheckEventsRefCount = 1;
                    try
                    {
                        this.Unadvise(typeof(IDocumentCheckEvents), ref this.iCookieIDocumentCheckEvents, ref this.iCookieIDocumentCheckEventsRefCount);
                    }
                    catch
                    {
                    }
                }
                if (this.iCookieIDocumentEvents != 0)
                {
                    this.iCookieIDocumentEventsRefCount = 1;
                    try
                    {
                        this.Unadvise(typeof(IDocumentEvents), ref this.iCookieIDocumentEvents, ref this.iCookieIDocumentEventsRefCount);
                    }
                    catch
                    {
                    }
                }
                this.DisposeManaged();
            }
            else
            {
                this.FinalizeInterface();
            }
        }

        /// <summary>
        /// SuppressFinalize prevents a finalizer pass for this object after disposal. From here on,
        /// members that touch pInterface throw NullReferenceException, including Equals and
        /// GetHashCode through UniqueID, so a disposed wrapper should not stay in a hashed
        /// collection.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// ReleaseComObject is called on a local copy of the field, and any exception from it is
        /// swallowed, so disposal always ends with pInterface null even if releasing fails.
        /// </summary>
        private void DisposeManaged()
        {
            try
            {
                IDocument pInterface = this.pInterface;
                if (pInterface != null)
                {
                    Marshal.ReleaseComObject(pInterface);
                }
            }
            catch
            {
            }
            this.pInterface = null;
        }

        /// <summary>
        /// Writes strStack to debug output first when it is set, then releases the COM object
        /// exactly as DisposeManaged does, again swallowing exceptions.
        /// </summary>
        private void FinalizeInterface()
        {
            if (this.strStack != null)
            {
                Debug.Write(this.strStack);
            }
            try
            {
                IDocument pInterface = this.pInterface;
                if (pInterface != null)
                {
                    Marshal.ReleaseComObject(pInterface);
                }
            }
            catch
            {
            }
            this.pInterface = null;
        }

        /// <summary>
        /// Forwarded flag; the wrapper does not track whether UI mode is on.
        /// </summary>
        public void EnableUIMode([In, MarshalAs(UnmanagedType.U1)] bool Enable)
        {
            this.pInterface.EnableUIMode(Enable);
        }

        /// <summary>
        /// FileName is handed to the engine unchanged.
        /// </summary>
        public void ExecuteWorkflow([In] string FileName)
        {
            this.pInterface.ExecuteWorkflow(FileName);
        }

        /// <summary>
        /// The as cast yields null both for a null obj and for objects of other types, which
        /// returns false before any COM call. Otherwise both UniqueIDs are read through COM; for
        /// example, two wrappers whose engine documents both report 12 are equal.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            Document document = obj as Document;
            if (document == null)
            {
                return false;
            }
            return (document.UniqueID == this.UniqueID);
        }

        /// <summary>
        /// Returns UniqueID so that wrappers equal under Equals share a hash code; the value is
        /// read from the engine on every call.
        /// </summary>
        public override int GetHashCode()
        {
            return this.UniqueID;
        }

        /// <summary>
        /// Forwarded lookup by DOCUMENT_PROPERTY; SetDocumentProperty writes through the same
        /// selector.
        /// </summary>
        public string GetDocumentProperty([In] DOCUMENT_PROPERTY Type)
        {
            return this.pInterface.GetDocumentProperty(Type);
        }

        /// <summary>
        /// Fills all three weights in one engine call; SetDropoutColorWeights writes the same three
        /// values, which are not range-checked here.
        /// </summary>
        public void GetDropoutColorWeights(out int Red, out int Green, out int Blue)
        {
            this.pInterface.GetDropoutColorWeights(out Red, out Green, out Blue);
        }

        /// <summary>
        /// Methods of this Get shape read one COM property and wrap it in a new managed object on
        /// every call, or yield null when the engine returns null. Two calls therefore produce two
        /// distinct wrapper instances around the engine object.
        /// </summary>
        public void GetEngine(out Engine Engine)
        {
            Engine engine;
            IEngine engine2 = this.pInterface.Engine;
            if (engine2 != null)
            {
                engine = new Engine(engine2);
            }
            else
            {
                engine = null;
            }
            Engine = engine;
        }

        /// <summary>
        /// Same shape as GetEngine: a null active page from the engine gives a null Page rather
        /// than an exception.
        /// </summary>
        public void GetActivePage(out Page ActivePage)
        {
            Page page;
            IPage activePage = this.pInterface.ActivePage;
            if (activePage != null)
            {
                page = new Page(activePage);
            }
            else
            {
                page = null;
            }
            ActivePage = page;
        }

        /// <summary>
        /// Same wrap-or-null shape; a new BarcodeTypes wrapper is created per call.
        /// </summary>
        public void GetBarcodeTypes(out BarcodeTypes BarcodeTypes)
        {
            BarcodeTypes types;
            IBarcodeTypes barcodeTypes = this.pInterface.BarcodeTypes;
            if (barcodeTypes != null)
            {
                types = new BarcodeTypes(barcodeTypes);
            }
            else
            {
                types = null;
            }
            BarcodeTypes = types;
        }

        /// <summary>
        /// All search arguments go to the engine unchanged; a null ISearchText result becomes a
        /// null SearchText.
        /// </summary>
        public void GetFindText([In] int Page, [In] int Position, [In] object WordList, [In] FINDTEXTFLAG Flags, [In] int WordEnvLen, out SearchText SearchText)
        {
            SearchText text;
            ISearchText findText = this.pInterface.GetFindText(Page, Position, WordList, Flags, WordEnvLen);
            if (findText != null)
            {
                text = new SearchText(findText);
            }
            else
            {
                text = null;
            }
            SearchText = text;
        }

        /// <summary>
        /// Wrap-or-null around the engine's page collection, newly created per call.
        /// </summary>
        public void GetPages(out Pages Pages)
        {
            Pages pages;
            IPages pages2 = this.pInterface.Pages;
            if (pages2 != null)
            {
                pages = new Pages(pages2);
            }
            else
            {
                pages = null;
            }
            Pages = pages;
        }

        /// <summary>
        /// Both outputs come from one engine call; SetPreprocessTemplate writes the same pair.
        /// </summary>
        public void GetPreprocessTemplate(out string Name, out bool Embedded)
        {
            this.pInterface.GetPreprocessTemplate(out Name, out Embedded);
        }

        /// <summary>
        /// Wrap-or-null around the engine's recognition language collection.
        /// </summary>
        public void GetRecognitionLanguages(out RecognitionLanguages RecognitionLanguages)
        {
            RecognitionLanguages languages;
            IRecognitionLanguages recognitionLanguages = this.pInterface.RecognitionLanguages;
            if (recognitionLanguages != null)
            {
                languages = new RecognitionLanguages(recognitionLanguages);
            }
            else
            {
                languages = null;
            }
            RecognitionLanguages = languages;
        }

        /// <summary>
        /// Wrap-or-null around the engine's setting manager.
        /// </summary>
        public void GetSettingManager(out SettingManager SettingManager)
        {
            SettingManager manager;
            ISettingManager settingManager = this.pInterface.SettingManager;
            if (settingManager != null)
            {
                manager = new SettingManager(settingManager);
            }
            else
            {
                manager = null;
            }
            SettingManager = manager;
        }

        /// <summary>
        /// Wrap-or-null; each call gives a fresh Statistics wrapper over whatever the engine
        /// currently returns.
        /// </summary>
        public void GetStatistics(out Statistics Statistics)
        {
            Statistics statistics;
            IStatistics statistics2 = this.pInterface.Statistics;
            if (statistics2 != null)
            {
                statistics = new Statistics(statistics2);
            }
            else
            {
                statistics = null;
            }
            Statistics = statistics;
        }

        /// <summary>
        /// Color is written straight by the COM call, while Info is wrapped only when the engine
        /// returns a non-null interface and is null otherwise.
        /// </summary>
        public void GetThumbnailImgInfo(out ImageInfo Info, out uint Color)
        {
            ImageInfo info;
            IImageInfo ppImageInfo = null;
            this.pInterface.GetThumbnailImgInfo(out ppImageInfo, out Color);
            if (ppImageInfo != null)
            {
                info = new ImageInfo(ppImageInfo);
            }
            else
            {
                info = null;
            }
            Info = info;
        }

        /// <summary>
        /// Both outputs come from one call; SetTrainingData writes the same pair.
        /// </summary>
        public void GetTrainingData(out string Name, out bool Embedded)
        {
            this.pInterface.GetTrainingData(out Name, out Embedded);
        }

        /// <summary>
        /// All three outputs, including the optional SectionName, are filled by a single engine
        /// call.
        /// </summary>
        public void GetUserDictionary(out string Name, out bool Embedded, [Optional] out object SectionName)
        {
            this.pInterface.GetUserDictionary(out Name, out Embedded, out SectionName);
        }

        /// <summary>
        /// Wrap-or-null around the engine's vertical dictionary collection.
        /// </summary>
        public void GetVerticalDictionaries(out VerticalDictionaries VerticalDictionaries)
        {
            VerticalDictionaries dictionaries;
            IVerticalDictionaries verticalDictionaries = this.pInterface.VerticalDictionaries;
            if (verticalDictionaries != null)
            {
                dictionaries = new VerticalDictionaries(verticalDictionaries);
            }
            else
            {
                dictionaries = null;
            }
            VerticalDictionaries = dictionaries;
        }

        /// <summary>
        /// Wrap-or-null around the engine's workflow handler.
        /// </summary>
        public void GetWFHandler(out WFHandler WFHandler)
        {
            WFHandler handler;
            IWFHandler wFHandler = this.pInterface.WFHandler;
            if (wFHandler != null)
            {
                handler = new WFHandler(wFHandler);
            }
            else
            {
                handler = null;
            }
            WFHandler = handler;
        }

        /// <summary>
        /// Both outputs come from one call; SetZoneTemplate writes the same pair.
        /// </summary>
        public void GetZoneTemplate(out string Name, out bool Embedded)
        {
            this.pInterface.GetZoneTemplate(out Name, out Embedded);
        }

        /// <summary>
        /// Pages becomes Type.Missing when omitted, as in ApplyFormTemplate.
        /// </summary>
        public void ImagePreprocess([In, Optional] object Pages)
        {
            this.pInterface.ImagePreprocess(Pages);
        }

        /// <summary>
        /// A null Bitmap is forwarded as a null interface instead of throwing here. InsertPos
        /// defaults to -1, which is passed unchanged, and the returned IPage is wrapped or left
        /// null.
        /// </summary>
        public void LoadBitmap([In] MemoryBitmap Bitmap, [In, Optional, DefaultParameterValue(-1)] int InsertPos, out Page Page)
        {
            Page page;
            IPage page2;
            IMemoryBitmap iPtr;
            if (Bitmap != null)
            {
                iPtr = Bitmap.pInterface;
            }
            else
            {
                iPtr = null;
            }
            page2 = this.pInterface.LoadBitmap(iPtr, InsertPos);
            if (page2 != null)
            {
                page = new Page(page2);
            }
            else
            {
                page = null;
            }
            Page = page;
        }

        /// <summary>
        /// Omitted arguments take the declared defaults: FileName is empty, and InsertPos and
        /// IMAGEINDEX are -1. All three go to the engine unchanged, and only the first page the
        /// engine returns is wrapped.
        /// </summary>
        public void LoadImage([In, Optional, DefaultParameterValue("")] string FileName, [In, Optional, DefaultParameterValue(-1)] int InsertPos, [In, Optional, DefaultParameterValue(-1)] int IMAGEINDEX, out Page FirstPage)
        {
            Page page;
            IPage page2 = this.pInterface.LoadImage(FileName, InsertPos, IMAGEINDEX);
            if (page2 != null)
            {
                page = new Page(page2);
            }
            else
            {
                page = null;
            }
            FirstPage = page;
        }

        /// <summary>
        /// Forwarded path; SaveSettings writes to the same kind of file.
        /// </summary>
        public void LoadSettings([In] string SettingFile)
        {
            this.pInterface.LoadSettings(SettingFile);
        }

        /// <summary>
        /// Pages becomes Type.Missing when omitted, as in ApplyFormTemplate.
        /// </summary>
        public void LocateZones([In, Optional] object Pages)
        {
            this.pInterface.LocateZones(Pages);
        }

        /// <summary>
        /// DocName is forwarded unchanged; any failure comes back as a COM exception.
        /// </summary>
        public void Open([In] string DocName)
        {
            this.pInterface.Open(DocName);
        }

        /// <summary>
        /// Images comes first and becomes Type.Missing when omitted; the Converter is unwrapped or
        /// replaced by null exactly as in ConvertResults.
        /// </summary>
        public void ProcessPages([In, Optional] object Images, [In, Optional, DefaultParameterValue("")] string OutputFileName, [In, Optional, DefaultParameterValue((Converter) null)] Converter Converter)
        {
            IConverter iConverter;
            if (Converter != null)
            {
                iConverter = Converter.pInterface;
            }
            else
            {
                iConverter = null;
            }
            this.pInterface.ProcessPages(Images, OutputFileName, iConverter);
        }

        /// <summary>
        /// Pages becomes Type.Missing when omitted, as in ApplyFormTemplate.
        /// </summary>
        public void Recognize([In, Optional] object Pages)
        {
            this.pInterface.Recognize(Pages);
        }

        /// <summary>
        /// DocName is an object rather than a string, so omitting it passes Type.Missing instead of
        /// an empty name.
        /// </summary>
        public void Save([In, Optional] object DocName)
        {
            this.pInterface.Save(DocName);
        }

        /// <summary>
        /// Each of the five optional object arguments independently becomes Type.Missing when
        /// omitted; FileName and Format are always required.
        /// </summary>
        public void SaveImages([In] string FileName, [In] IMF_FORMAT Format, [In, Optional] object MultiPage, [In, Optional] object Range, [In, Optional] object NumberingBase, [In, Optional] object NumberingDigits, [In, Optional] object IMAGEINDEX)
        {
            this.pInterface.SaveImages(FileName, Format, MultiPage, Range, NumberingBase, NumberingDigits, IMAGEINDEX);
        }

        public void SaveSettings([In] string SettingFile)
        {
            this.pInterface.SaveSettings(SettingFile);
        }

        /// <summary>
        /// A null scanner is forwarded as a null interface, InsertPos defaults to -1 and is passed
        /// unchanged, and only the first page returned is wrapped.
        /// </summary>
        public void ScanImage([In] Scanner UsedScanner, [In, Optional, DefaultParameterValue(-1)] int InsertPos, out Page FirstPage)
        {
            Page page;
            IPage page2;
            IScanner iInterface;
            if (UsedScanner != null)
            {
                iInterface = UsedScanner.pInterface;
            }
            else
            {
                iInterface = null;
            }
            page2 = this.pInterface.ScanImage(iInterface, InsertPos);
            if (page2 != null)
            {
                page = new Page(page2);
            }
            else
            {
                page = null;
            }
            FirstPage = page;
        }

        /// <summary>
        /// Forwarded reset; the wrapper caches no settings that would need clearing here.
        /// </summary>
        public void SetDefaults()
        {
            this.pInterface.SetDefaults();
        }

        public void SetDocumentProperty([In] DOCUMENT_PROPERTY Type, [In] string Value)
        {
            this.pInterface.SetDocumentProperty(Type, Value);
        }

        /// <summary>
        /// Values go to the engine unchecked, mirroring GetDropoutColorWeights.
        /// </summary>
        public void SetDropoutColorWeights([In] int Red, [In] int Green, [In] int Blue)
        {
            this.pInterface.SetDropoutColorWeights(Red, Green, Blue);
        }

        public void SetPreprocessTemplate([In] string Name, [In, MarshalAs(UnmanagedType.U1)] bool Embedded)
        {
            this.pInterface.SetPreprocessTemplate(Name, Embedded);
        }

        /// <summary>
        /// A null Info is forwarded as a null interface; otherwise its underlying COM interface is
        /// passed along with Color.
        /// </summary>
        public void SetThumbnailImgInfo([In] ImageInfo Info, [In] uint Color)
        {
            IImageInfo iInfo;
            if (Info != null)
            {
                iInfo = Info.pInterface;
            }
            else
            {
                iInfo = null;
            }
            this.pInterface.SetThumbnailImgInfo(iInfo, Color);
        }

        public void SetTrainingData([In] string Name, [In, MarshalAs(UnmanagedType.U1)] bool Embedded)
        {
            this.pInterface.SetTrainingData(Name, Embedded);
        }

        /// <summary>
        /// SectionName becomes Type.Missing when omitted.
        /// </summary>
        public void SetUserDictionary([In] string Name, [In, MarshalAs(UnmanagedType.U1)] bool Embedded, [In, Optional] object SectionName)
        {
            this.pInterface.SetUserDictionary(Name, Embedded, SectionName);
        }

        public void SetZoneTemplate([In] string Name, [In, MarshalAs(UnmanagedType.U1)] bool Embedded)
        {
            this.pInterface.SetZoneTemplate(Name, Embedded);
        }

        /// <summary>
        /// Disconnects only when a cookie is set and the count is exactly 1, and decrements the
        /// count on every call. For example, with a count of 2 the first remove leaves the
        /// connection up and the count at 1; the second remove finds 1, unadvises, clears the
        /// cookie and leaves the count at 0.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Unadvise(Type type, ref int iCookie, ref int iRefCount)
        {
            // Same lock as Advise, so a remove cannot interleave with an add that is testing the
            // cookie.
            Monitor.Enter(this);
            try
            {
                if ((iCookie != 0) && (iRefCount == 1))
                {
                    Guid GUID;
                    IConnectionPointContainer icpc = (IConnectionPointContainer) this.pInterface;
                    IConnectionPoint ppCP = null;
                    GUID = type.GUID;
                    // The connection point is found again by GUID because Advise released its
                    // reference immediately after advising.
                    icpc.FindConnectionPoint(ref GUID, out ppCP);
                    ppCP.Unadvise(iCookie);
                    Marshal.ReleaseComObject(ppCP);
                    // Resetting the cookie lets the next Advise see zero and reconnect.
                    iCookie = 0;
                }
                // Decremented whether or not a disconnect happened, so the count stays in step
                // with the add calls counted in Advise.
                iRefCount--;
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Read-only here and fetched live from the engine each time.
        /// </summary>
        public string FileName
        {
            get
            {
                return this.pInterface.FileName;
            }
        }

        /// <summary>
        /// Get and set both go straight to the engine with no cached copy, so a read returns
        /// whatever the engine now holds.
        /// </summary>
        public bool Active
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.Active;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.pInterface.Active = value;
            }
        }

        /// <summary>
        /// The AutoZoning values are forwarded as raw integers; no range check happens on this
        /// side.
        /// </summary>
        public int AutoZoning_Column
        {
            get
            {
                return this.pInterface.AutoZoning_Column;
            }
            set
            {
                this.pInterface.AutoZoning_Column = value;
            }
        }

        /// <summary>
        /// Boolean AutoZoning option, forwarded both ways without caching.
        /// </summary>
        public bool AutoZoning_Form
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.AutoZoning_Form;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.pInterface.AutoZoning_Form = value;
            }
        }

        public int AutoZoning_Graphics
        {
            get
            {
                return this.pInterface.AutoZoning_Graphics;
            }
            set
            {
                this.pInterface.AutoZoning_Graphics = value;
            }
        }

        public int AutoZoning_Table
        {
            get
            {
                return this.pInterface.AutoZoning_Table;
            }
            set
            {
                this.pInterface.AutoZoning_Table = value;
            }
        }

        /// <summary>
        /// Raw integer forwarded both ways; BrightnessThreshold below works the same way.
        /// </summary>
        public int Brightness
        {
            get
            {
                return this.pInterface.Brightness;
            }
            set
            {
                this.pInterface.Brightness = value;
            }
        }

        public int BrightnessThreshold
        {
            get
            {
                return this.pInterface.BrightnessThreshold;
            }
            set
            {
                this.pInterface.BrightnessThreshold = value;
            }
        }

        /// <summary>
        /// Setting this property does not advise or unadvise the check sink; only the OnCheck
        /// accessors do that.
        /// </summary>
        public bool Check
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.Check;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.pInterface.Check = value;
            }
        }

        /// <summary>
        /// Enum values are forwarded unchanged, so an out-of-range cast value reaches the engine as
        /// is; the same holds for the enum properties that follow.
        /// </summary>
        public FILLINGMETHOD DefaultFillingMethod
        {
            get
            {
                return this.pInterface.DefaultFillingMethod;
            }
            set
            {
                this.pInterface.DefaultFillingMethod = value;
            }
        }

        public RECOGNITIONMODULE DefaultRecognitionModule
        {
            get
            {
                return this.pInterface.DefaultRecognitionModule;
            }
            set
            {
                this.pInterface.DefaultRecognitionModule = value;
            }
        }

        public IMG_DECOMP DecompMethod
        {
            get
            {
                return this.pInterface.DecompMethod;
            }
            set
            {
                this.pInterface.DecompMethod = value;
            }
        }

        public bool DespeckleMode
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.DespeckleMode;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.pInterface.DespeckleMode = value;
            }
        }

        public bool DownSample
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.DownSample;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.pInterface.DownSample = value;
            }
        }

        public IMG_DESKEW Deskew
        {
            get
            {
                return this.pInterface.Deskew;
            }
            set
            {
                this.pInterface.Deskew = value;
            }
        }

        public IMG_CONVERSION Binarization
        {
            get
            {
                return this.pInterface.Binarization;
            }
            set
            {
                this.pInterface.Binarization = value;
            }
        }

        public IMG_CONVERSION Conversion
        {
            get
            {
                return this.pInterface.Conversion;
            }
            set
            {
                this.pInterface.Conversion = value;
            }
        }

        public IMG_INVERT Inversion
        {
            get
            {
                return this.pInterface.Inversion;
            }
            set
            {
                this.pInterface.Inversion = value;
            }
        }

        public bool Correction
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.Correction;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.pInterface.Correction = value;
            }
        }

        public CHR_FILTER Filter
        {
            get
            {
                return this.pInterface.Filter;
            }
            set
            {
                this.pInterface.Filter = value;
            }
        }

        /// <summary>
        /// String forwarded unchanged in both directions, with no null check.
        /// </summary>
        public string FilterPlus
        {
            get
            {
                return this.pInterface.FilterPlus;
            }
            set
            {
                this.pInterface.FilterPlus = value;
            }
        }

        public bool FaxCorrection
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.FaxCorrection;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.pInterface.FaxCorrection = value;
            }
        }

        /// <summary>
        /// The HNR box sizes are raw integers forwarded both ways; HNRBoxSpace and HNRBoxWidth
        /// below behave the same way.
        /// </summary>
        public int HNRBoxHeight
        {
            get
            {
                return this.pInterface.HNRBoxHeight;
            }
            set
            {
                this.pInterface.HNRBoxHeight = value;
            }
        }

        public int HNRBoxSpace
        {
            get
            {
                return this.pInterface.HNRBoxSpace;
            }
            set
            {
                this.pInterface.HNRBoxSpace = value;
            }
        }

        public int HNRBoxWidth
        {
            get
            {
                return this.pInterface.HNRBoxWidth;
            }
            set
            {
                this.pInterface.HNRBoxWidth = value;
            }
        }

        public HNR_STYLE HNRStyle
        {
            get
            {
                return this.pInterface.HNRStyle;
            }
            set
            {
                this.pInterface.HNRStyle = value;
            }
        }

        public bool HNRSpaceIncluded
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.HNRSpaceIncluded;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.pInterface.HNRSpaceIncluded = value;
            }
        }

        /// <summary>
        /// Uses the same LANGUAGES enum as SpellLanguage, and each is forwarded independently.
        /// </summary>
        public LANGUAGES UILang
        {
            get
            {
                return this.pInterface.UILang;
            }
            set
            {
                this.pInterface.UILang = value;
            }
        }

        public string LanguagePlus
        {
            get
            {
                return this.pInterface.LanguagePlus;
            }
            set
            {
                this.pInterface.LanguagePlus = value;
            }
        }

        /// <summary>
        /// KeepOCRImage and KeepOriginalImage are separate engine flags, each read and written
        /// live.
        /// </summary>
        public bool KeepOCRImage
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.KeepOCRImage;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.pInterface.KeepOCRImage = value;
            }
        }

        public bool KeepOriginalImage
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.KeepOriginalImage;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.pInterface.KeepOriginalImage = value;
            }
        }

        public RETAINCOLOR RetainColors
        {
            get
            {
                return this.pInterface.RetainColors;
            }
            set
            {
                this.pInterface.RetainColors = value;
            }
        }

        public bool LegalPleading
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.LegalPleading;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.pInterface.LegalPleading = value;
            }
        }

        public bool LookForHeaderFooter
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.LookForHeaderFooter;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.pInterface.LookForHeaderFooter = value;
            }
        }

        public bool LookForHyperlinks
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.LookForHyperlinks;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.pInterface.LookForHyperlinks = value;
            }
        }

        public bool MORFax
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.MORFax;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.pInterface.MORFax = value;
            }
        }

        /// <summary>
        /// Symbol strings here and in RejectionSymbol are passed through without any length or null
        /// check.
        /// </summary>
        public string MissingSymbol
        {
            get
            {
                return this.pInterface.MissingSymbol;
            }
            set
            {
                this.pInterface.MissingSymbol = value;
            }
        }

        /// <summary>
        /// Read-only in this wrapper; no setter is exposed, and the value comes from the engine on
        /// each read.
        /// </summary>
        public bool Modified
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.Modified;
            }
        }

        public bool NongriddedTableDetect
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.NongriddedTableDetect;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.pInterface.NongriddedTableDetect = value;
            }
        }

        public string RejectionSymbol
        {
            get
            {
                return this.pInterface.RejectionSymbol;
            }
            set
            {
                this.pInterface.RejectionSymbol = value;
            }
        }

        public IMG_RESENH ResEnhancement
        {
            get
            {
                return this.pInterface.ResEnhancement;
            }
            set
            {
                this.pInterface.ResEnhancement = value;
            }
        }

        public IMG_ROTATE Rotation
        {
            get
            {
                return this.pInterface.Rotation;
            }
            set
            {
                this.pInterface.Rotation = value;
            }
        }

        public LANGUAGES SpellLanguage
        {
            get
            {
                return this.pInterface.SpellLanguage;
            }
            set
            {
                this.pInterface.SpellLanguage = value;
            }
        }

        public bool SingleLanguageDetection
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.SingleLanguageDetection;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.pInterface.SingleLanguageDetection = value;
            }
        }

        /// <summary>
        /// Raw integer forwarded both ways without conversion.
        /// </summary>
        public int Slope
        {
            get
            {
                return this.pInterface.Slope;
            }
            set
            {
                this.pInterface.Slope = value;
            }
        }

        /// <summary>
        /// Setting the title forwards to the engine; any TitleChanged notification arrives only
        /// through the document-event sink, and only while a handler is subscribed.
        /// </summary>
        public string Title
        {
            get
            {
                return this.pInterface.Title;
            }
            set
            {
                this.pInterface.Title = value;
            }
        }

        public RMTRADEOFF TradeOff
        {
            get
            {
                return this.pInterface.TradeOff;
            }
            set
            {
                this.pInterface.TradeOff = value;
            }
        }

        /// <summary>
        /// Read from the engine on every access; Equals and GetHashCode both depend on it, so it
        /// must stay stable for the life of the document.
        /// </summary>
        public int UniqueID
        {
            get
            {
                return this.pInterface.UniqueID;
            }
        }

        /// <summary>
        /// Integer flag set forwarded unchanged; the wrapper does not interpret the bits.
        /// </summary>
        public int ZoningFlags
        {
            get
            {
                return this.pInterface.ZoningFlags;
            }
            set
            {
                this.pInterface.ZoningFlags = value;
            }
        }

        public bool OMRFill
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.OMRFill;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.pInterface.OMRFill = value;
            }
        }

        public OMR_FRAME OMRFrame
        {
            get
            {
                return this.pInterface.OMRFrame;
            }
            set
            {
                this.pInterface.OMRFrame = value;
            }
        }

        public OMR_SENSE OMRSensitivity
        {
            get
            {
                return this.pInterface.OMRSensitivity;
            }
            set
            {
                this.pInterface.OMRSensitivity = value;
            }
        }

        /// <summary>
        /// Forwarded unchecked; validation of the thread count, if any, happens in the engine.
        /// </summary>
        public int OCRThreadCount
        {
            get
            {
                return this.pInterface.OCRThreadCount;
            }
            set
            {
                this.pInterface.OCRThreadCount = value;
            }
        }

        /// <summary>
        /// The handle is passed through as is; the wrapper neither creates nor closes it.
        /// </summary>
        public IntPtr WindowHandle
        {
            get
            {
                return this.pInterface.WindowHandle;
            }
            set
            {
                this.pInterface.WindowHandle = value;
            }
        }

        /// <summary>
        /// Read-only and fetched live from the engine.
        /// </summary>
        public string WorkingFileName
        {
            get
            {
                return this.pInterface.WorkingFileName;
            }
        }

        /// <summary>
        /// Exposes the raw COM interface to code working at the IproPlusClass level; it returns
        /// null after disposal.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            get
            {
                return this.pInterface;
            }
        }

        /// <summary>
        /// The delegate is combined before Advise runs, so if Advise throws, the handler stays in
        /// pCheckHandler without a connection. Adding the same handler twice counts twice toward
        /// the connection.
        /// </summary>
        public event CheckHandler OnCheck
        {
            add
            {
                this.pCheckHandler = (CheckHandler) Delegate.Combine(this.pCheckHandler, value);
                this.Advise(typeof(IDocumentCheckEvents), ref this.iCookieIDocumentCheckEvents, ref this.iCookieIDocumentCheckEventsRefCount, this.pIDocumentCheckEventsClass);
            }
            // The delegate is removed first and Unadvise then decrements the count, disconnecting
            // only on the last counted remove.
            remove
            {
                if (this.pCheckHandler != (this.pCheckHandler = (CheckHandler) Delegate.Remove(this.pCheckHandler, value)))
                    this.Unadvise(typeof(IDocumentCheckEvents), ref this.iCookieIDocumentCheckEvents, ref this.iCookieIDocumentCheckEventsRefCount);
            }
        }

        /// <summary>
        /// Shares the IDocumentEvents cookie and count with the other seven document events, so
        /// subscribing here also connects the sink that serves them.
        /// </summary>
        public event CanContinueHandler OnCanContinue
        {
            add
            {
                this.pCanContinueHandler = (CanContinueHandler) Delegate.Combine(this.pCanContinueHandler, value);
                this.Advise(typeof(IDocumentEvents), ref this.iCookieIDocumentEvents, ref this.iCookieIDocumentEventsRefCount, this.pIDocumentEventsClass);
            }
            remove
            {
                if (this.pCanContinueHandler != (this.pCanContinueHandler = (CanContinueHandler) Delegate.Remove(this.pCanContinueHandler, value)))
                    this.Unadvise(typeof(IDocumentEvents), ref this.iCookieIDocumentEvents, ref this.iCookieIDocumentEventsRefCount);
            }
        }

        /// <summary>
        /// Same add and remove pattern as OnCanContinue, against the shared document-event
        /// connection.
        /// </summary>
        public event DocumentClosedHandler OnDocumentClosed
        {
            add
            {
                this.pDocumentClosedHandler = (DocumentClosedHandler) Delegate.Combine(this.pDocumentClosedHandler, value);
                this.Advise(typeof(IDocumentEvents), ref this.iCookieIDocumentEvents, ref this.iCookieIDocumentEventsRefCount, this.pIDocumentEventsClass);
            }
            remove
            {
                if (this.pDocumentClosedHandler != (this.pDocumentClosedHandler = (DocumentClosedHandler) Delegate.Remove(this.pDocumentClosedHandler, value)))
                    this.Unadvise(typeof(IDocumentEvents), ref this.iCookieIDocumentEvents, ref this.iCookieIDocumentEventsRefCount);
            }
        }

        /// <summary>
        /// Same pattern; OnDocumentLoaded handlers are invoked by FireDocumentLoaded.
        /// </summary>
        public event DocumentLoadedHandler OnDocumentLoaded
        {
            add
            {
                this.pDocumentLoadedHandler = (DocumentLoadedHandler) Delegate.Combine(this.pDocumentLoadedHandler, value);
                this.Advise(typeof(IDocumentEvents), ref this.iCookieIDocumentEvents, ref this.iCookieIDocumentEventsRefCount, this.pIDocumentEventsClass);
            }
            remove
            {
                if (this.pDocumentLoadedHandler != (this.pDocumentLoadedHandler = (DocumentLoadedHandler) Delegate.Remove(this.pDocumentLoadedHandler, value)))
                    this.Unadvise(typeof(IDocumentEvents), ref this.iCookieIDocumentEvents, ref this.iCookieIDocumentEventsRefCount);
            }
        }

        /// <summary>
        /// Same pattern; OnDocumentSaved handlers are invoked by FireDocumentSaved.
        /// </summary>
        public event DocumentSavedHandler OnDocumentSaved
        {
            add
            {
                this.pDocumentSavedHandler = (DocumentSavedHandler) Delegate.Combine(this.pDocumentSavedHandler, value);
                this.Advise(typeof(IDocumentEvents), ref this.iCookieIDocumentEvents, ref this.iCookieIDocumentEventsRefCount, this.pIDocumentEventsClass);
            }
            remove
            {
                if (this.pDocumentSavedHandler != (this.pDocumentSavedHandler = (DocumentSavedHandler) Delegate.Remove(this.pDocumentSavedHandler, value)))
                    this.Unadvise(typeof(IDocumentEvents), ref this.iCookieIDocumentEvents, ref this.iCookieIDocumentEventsRefCount);
            }
        }

        /// <summary>
        /// Same pattern; OnStatisticsChanged handlers are invoked by FireStatisticsChanged.
        /// </summary>
        public event StatisticsChangedHandler OnStatisticsChanged
        {
            add
            {
                this.pStatisticsChangedHandler = (StatisticsChangedHandler) Delegate.Combine(this.pStatisticsChangedHandler, value);
                this.Advise(typeof(IDocumentEvents), ref this.iCookieIDocumentEvents, ref this.iCookieIDocumentEventsRefCount, this.pIDocumentEventsClass);
            }
            remove
            {
                if (this.pStatisticsChangedHandler != (this.pStatisticsChangedHandler = (StatisticsChangedHandler) Delegate.Remove(this.pStatisticsChangedHandler, value)))
                    this.Unadvise(typeof(IDocumentEvents), ref this.iCookieIDocumentEvents, ref this.iCookieIDocumentEventsRefCount);
            }
        }

        /// <summary>
        /// Same pattern; OnThumbnailsChanged handlers receive the width, height and colour exactly
        /// as the engine sent them.
        /// </summary>
        public event ThumbnailsChangedHandler OnThumbnailsChanged
        {
            add
            {
                this.pThumbnailsChangedHandler = (ThumbnailsChangedHandler) Delegate.Combine(this.pThumbnailsChangedHandler, value);
                this.Advise(typeof(IDocumentEvents), ref this.iCookieIDocumentEvents, ref this.iCookieIDocumentEventsRefCount, this.pIDocumentEventsClass);
            }
            remove
            {
                if (this.pThumbnailsChangedHandler != (this.pThumbnailsChangedHandler = (ThumbnailsChangedHandler) Delegate.Remove(this.pThumbnailsChangedHandler, value)))
                    this.Unadvise(typeof(IDocumentEvents), ref this.iCookieIDocumentEvents, ref this.iCookieIDocumentEventsRefCount);
            }
        }

        /// <summary>
        /// Same pattern; OnTitleChanged handlers receive the title string as the engine sent it.
        /// </summary>
        public event TitleChangedHandler OnTitleChanged
        {
            add
            {
                this.pTitleChangedHandler = (TitleChangedHandler) Delegate.Combine(this.pTitleChangedHandler, value);
                this.Advise(typeof(IDocumentEvents), ref this.iCookieIDocumentEvents, ref this.iCookieIDocumentEventsRefCount, this.pIDocumentEventsClass);
            }
            remove
            {
                if (this.pTitleChangedHandler != (this.pTitleChangedHandler = (TitleChangedHandler) Delegate.Remove(this.pTitleChangedHandler, value)))
                    this.Unadvise(typeof(IDocumentEvents), ref this.iCookieIDocumentEvents, ref this.iCookieIDocumentEventsRefCount);
            }
        }

        /// <summary>
        /// Same pattern as the other document events and the last one sharing that connection.
        /// </summary>
        public event ZoningSettingsChangedHandler OnZoningSettingsChanged
        {
            add
            {
                this.pZoningSettingsChangedHandler = (ZoningSettingsChangedHandler) Delegate.Combine(this.pZoningSettingsChangedHandler, value);
                this.Advise(typeof(IDocumentEvents), ref this.iCookieIDocumentEvents, ref this.iCookieIDocumentEventsRefCount, this.pIDocumentEventsClass);
            }
            remove
            {
                if (this.pZoningSettingsChangedHandler != (this.pZoningSettingsChangedHandler = (ZoningSettingsChangedHandler) Delegate.Remove(this.pZoningSettingsChangedHandler, value)))
                    this.Unadvise(typeof(IDocumentEvents), ref this.iCookieIDocumentEvents, ref this.iCookieIDocumentEventsRefCount);
            }
        }

        /// <summary>
        /// CanContinue is passed by reference through the whole invocation list, so each handler
        /// sees the previous handler's value and the last write goes back to the engine. For
        /// example, if handler A sets false and handler B leaves it alone, the engine receives
        /// false.
        /// </summary>
        public delegate void CanContinueHandler(Document Document, int UniqueID, ref bool CanContinue);

        /// <summary>
        /// Opinion is shared by reference across handlers in the same way as CanContinue, so the
        /// last handler to assign it decides the value returned to the engine.
        /// </summary>
        public delegate void CheckHandler(Document Document, int Page, int Zone, string Word, ref CHECKWORDRETURNCODE Opinion);

        public delegate void DocumentClosedHandler(Document Document, int UniqueID);

        public delegate void DocumentLoadedHandler(Document Document, int UniqueID);

        public delegate void DocumentSavedHandler(Document Document, int UniqueID);

        public delegate void StatisticsChangedHandler(Document Document, int UniqueID);

        /// <summary>
        /// Width, Height and BackColor are passed through unchanged from the engine's call.
        /// </summary>
        public delegate void ThumbnailsChangedHandler(Document Document, int UniqueID, int Width, int Height, uint BackColor);

        public delegate void TitleChangedHandler(Document Document, int UniqueID, string Title);

        public delegate void ZoningSettingsChangedHandler(Document Document, int UniqueID);

        /// <summary>
        /// COM sink for the check events: the engine calls FireCheck through the
        /// IDocumentCheckEvents connection that OnCheck sets up.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class IDocumentCheckEventsClass : CEventClass, IDocumentCheckEvents
        {
            /// <summary>
            /// Back reference used to read the parent's current pCheckHandler on every call.
            /// </summary>
            public Document pParent;

            public IDocumentCheckEventsClass(Document pparent)
            {
                this.pParent = pparent;
            }

            /// <summary>
            /// Dispatches one engine check call to every subscribed handler, sharing the Opinion
            /// reference among them.
            /// </summary>
            public virtual void FireCheck(IDocument Document, int Page, int Zone, string Word, ref CHECKWORDRETURNCODE Opinion)
            {
                // With no handlers attached, dispatch is skipped but Release below still runs.
                if (this.pParent.pCheckHandler != null)
                {
                    // GetInvocationList takes a snapshot, so handlers added or removed while this
                    // loop runs do not affect the current pass.
                    foreach (Delegate d in this.pParent.pCheckHandler.GetInvocationList())
                    {
                        if (d != null)
                        {
                            // Each handler call sits in its own try, so an exception in one
                            // handler, or in building the managed document, is swallowed and the
                            // remaining handlers still run.
                            try
                            {
                                ((Document.CheckHandler) d)(DocumentConverter.InterfaceToClass(CEventClass.AddRef(Document) as IDocument), Page, Zone, Word, ref Opinion);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                // Runs exactly once per engine call, whether or not any handlers ran.
                CEventClass.Release(Document);
            }
        }

        /// <summary>
        /// COM sink for all eight document events; one connection through IDocumentEvents serves
        /// every Fire method below.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class IDocumentEventsClass : CEventClass, IDocumentEvents
        {
            /// <summary>
            /// Back reference used to read the parent's current handler fields on every call.
            /// </summary>
            public Document pParent;

            public IDocumentEventsClass(Document pparent)
            {
                this.pParent = pparent;
            }

            /// <summary>
            /// Dispatches to every CanContinue handler; because CanContinue is ref, the value the
            /// engine reads back is the one left by the final handler that assigned it.
            /// </summary>
            public virtual void FireCanContinue(IDocument Document, int UniqueID, ref bool CanContinue)
            {
                // With no handlers attached, the engine's CanContinue value is returned untouched.
                if (this.pParent.pCanContinueHandler != null)
                {
                    // The snapshot of the invocation list keeps this pass stable against
                    // concurrent adds and removes.
                    foreach (Delegate d in this.pParent.pCanContinueHandler.GetInvocationList())
                    {
                        if (d != null)
                        {
                            // Swallowing per-handler exceptions keeps any handler failure from
                            // reaching the engine's calling thread.
                            try
                            {
                                ((Document.CanContinueHandler) d)(DocumentConverter.InterfaceToClass(CEventClass.AddRef(Document) as IDocument), UniqueID, ref CanContinue);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                // Release runs once per call, after all handlers, even when none are attached.
                CEventClass.Release(Document);
            }

            /// <summary>
            /// Same dispatch pattern as FireCanContinue, without a ref argument.
            /// </summary>
            public virtual void FireDocumentClosed(IDocument Document, int UniqueID)
            {
                if (this.pParent.pDocumentClosedHandler != null)
                {
                    foreach (Delegate d in this.pParent.pDocumentClosedHandler.GetInvocationList())
                    {
                        if (d != null)
                        {
                            try
                            {
                                ((Document.DocumentClosedHandler) d)(DocumentConverter.InterfaceToClass(CEventClass.AddRef(Document) as IDocument), UniqueID);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                CEventClass.Release(Document);
            }

            /// <summary>
            /// Same dispatch pattern; UniqueID is forwarded exactly as the engine sent it.
            /// </summary>
            public virtual void FireDocumentLoaded(IDocument Document, int UniqueID)
            {
                if (this.pParent.pDocumentLoadedHandler != null)
                {
                    foreach (Delegate d in this.pParent.pDocumentLoadedHandler.GetInvocationList())
                    {
                        if (d != null)
                        {
                            try
                            {
                                ((Document.DocumentLoadedHandler) d)(DocumentConverter.InterfaceToClass(CEventClass.AddRef(Document) as IDocument), UniqueID);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                CEventClass.Release(Document);
            }

            /// <summary>
            /// Same dispatch pattern, with handlers run in their subscription order.
            /// </summary>
            public virtual void FireDocumentSaved(IDocument Document, int UniqueID)
            {
                if (this.pParent.pDocumentSavedHandler != null)
                {
                    foreach (Delegate d in this.pParent.pDocumentSavedHandler.GetInvocationList())
                    {
                        if (d != null)
                        {
                            try
                            {
                                ((Document.DocumentSavedHandler) d)(DocumentConverter.InterfaceToClass(CEventClass.AddRef(Document) as IDocument), UniqueID);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                CEventClass.Release(Document);
            }

            /// <summary>
            /// Same dispatch pattern; an exception in one statistics handler does not stop the
            /// others.
            /// </summary>
            public virtual void FireStatisticsChanged(IDocument Document, int UniqueID)
            {
                if (this.pParent.pStatisticsChangedHandler != null)
                {
                    foreach (Delegate d in this.pParent.pStatisticsChangedHandler.GetInvocationList())
                    {
                        if (d != null)
                        {
                            try
                            {
                                ((Document.StatisticsChangedHandler) d)(DocumentConverter.InterfaceToClass(CEventClass.AddRef(Document) as IDocument), UniqueID);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                CEventClass.Release(Document);
            }

            /// <summary>
            /// Same dispatch pattern, passing the thumbnail width, height and colour through
            /// unchanged.
            /// </summary>
            public virtual void FireThumbnailsChanged(IDocument Document, int UniqueID, int Width, int Height, uint BackColor)
            {
                if (this.pParent.pThumbnailsChangedHandler != null)
                {
                    foreach (Delegate d in this.pParent.pThumbnailsChangedHandler.GetInvocationList())
                    {
                        if (d != null)
                        {
                            try
                            {
                                ((Document.ThumbnailsChangedHandler) d)(DocumentConverter.InterfaceToClass(CEventClass.AddRef(Document) as IDocument), UniqueID, Width, Height, BackColor);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                CEventClass.Release(Document);
            }

            /// <summary>
            /// Same dispatch pattern, passing the engine's title string unchanged.
            /// </summary>
            public virtual void FireTitleChanged(IDocument Document, int UniqueID, string Title)
            {
                if (this.pParent.pTitleChangedHandler != null)
                {
                    foreach (Delegate d in this.pParent.pTitleChangedHandler.GetInvocationList())
                    {
                        if (d != null)
                        {
                            try
                            {
                                ((Document.TitleChangedHandler) d)(DocumentConverter.InterfaceToClass(CEventClass.AddRef(Document) as IDocument), UniqueID, Title);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                CEventClass.Release(Document);
            }

            /// <summary>
            /// Same dispatch pattern; like every Fire method here, it ends with a single Release of
            /// the incoming document.
            /// </summary>
            public virtual void FireZoningSettingsChanged(IDocument Document, int UniqueID)
            {
                if (this.pParent.pZoningSettingsChangedHandler != null)
                {
                    foreach (Delegate d in this.pParent.pZoningSettingsChangedHandler.GetInvocationList())
                    {
                        if (d != null)
                        {
                            try
                            {
                                ((Document.ZoningSettingsChangedHandler) d)(DocumentConverter.InterfaceToClass(CEventClass.AddRef(Document) as IDocument), UniqueID);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                CEventClass.Release(Document);
            }
        }
    }
}
