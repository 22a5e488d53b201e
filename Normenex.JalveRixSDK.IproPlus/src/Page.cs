/*
 * Wraps a single native IPage interface reference and forwards every property and method of the
 * class to it. Getters that return engine sub-objects (image, zones, statistics, engine, document,
 * characters, removed lines) put each non-null interface into a new managed wrapper and return
 * null when the engine returns null. Methods that accept wrappers (Converter, Document) take their
 * interface out and pass null for a null argument. Equality and hashing both come from UniqueID.
 * Dispose or the finalizer releases the reference once and sets it to null, after which any member
 * that reads pInterface throws NullReferenceException.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.InteropServices;

    public class Page : IproPlusClass, IDisposable    
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal IPage pInterface = null;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            get
            {
                // Returns the same reference as pInterface, typed as object, with no wrapping or
                // copying.
                return this.pInterface;
            }
        }
        
        /// <summary>
        /// The cast throws InvalidCastException if p does not implement IPage. A null p is accepted
        /// and leaves pInterface null, so later member calls will fail. strStack is cleared, so the
        /// finalizer path writes nothing unless it is set later.
        /// </summary>
        internal Page (object p)
        {
            this.strStack = null;
            this.pInterface = (IPage)p;
            CDebugObjects.Debug(this);
        }

        /// <summary>
        /// Used by explicit Dispose. ReleaseComObject lowers the runtime wrapper's reference count.
        /// Any exception is swallowed so that Dispose never throws. The field is cleared afterwards
        /// whether or not the release succeeded, so a second Dispose skips the release because of
        /// the null check.
        /// </summary>
        private void ReleaseInterface()
        {
            try
            {
                if (this.pInterface != null)
                {
                    Marshal.ReleaseComObject(this.pInterface);
                }
            }
            catch
            {
            }
            this.pInterface = null;
        }

        /// <summary>
        /// Used by the finalizer, on the finalizer thread. It first writes strStack to debug output
        /// when it is set, then releases the reference the same way as ReleaseInterface, swallowing
        /// errors and clearing the field.
        /// </summary>
        private void ReleaseInterfaceOnFinalize()
        {
            if (this.strStack != null)
            {
                Debug.Write(this.strStack);
            }
            try
            {
                if (this.pInterface != null)
                {
                    Marshal.ReleaseComObject(this.pInterface);
                }
            }
            catch
            {
            }
            this.pInterface = null;
        }

        public int PageNumber
        {
            get
            {
                return this.pInterface.PageNumber;
            }
        }

        public bool Active
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.Active;
            }
        }

        public bool Preprocessed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.Preprocessed;
            }
        }

        public bool Recognized
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.Recognized;
            }
        }

        /// <summary>
        /// Each call creates a new Image wrapper, so two calls return two distinct wrapper objects
        /// even when they refer to the same native image. The other Get methods below follow the
        /// same pattern.
        /// </summary>
        public void GetImage(out Image Image)
        {
            Image image;
            IImage image2 = this.pInterface.Image;
            if (image2 != null)
            {
                image = new Image(image2);
            }
            else
            {
                image = null;
            }
            Image = image;
        }

        public void GetUserZones(out UserZones UserZones)
        {
            UserZones zones;
            IUserZones zones2 = this.pInterface.UserZones;
            if (zones2 != null)
            {
                zones = new UserZones(zones2);
            }
            else
            {
                zones = null;
            }
            UserZones = zones;
        }

        public void GetOCRZones(out OCRZones OCRZones)
        {
            OCRZones zones;
            IOCRZones zones2 = this.pInterface.OCRZones;
            if (zones2 != null)
            {
                zones = new OCRZones(zones2);
            }
            else
            {
                zones = null;
            }
            OCRZones = zones;
        }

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

        public void GetDocument(out Document Document)
        {
            Document document;
            IDocument document2 = this.pInterface.Document;
            if (document2 != null)
            {
                document = new Document(document2);
            }
            else
            {
                document = null;
            }
            Document = document;
        }

        public int FrameCount
        {
            get
            {
                return this.pInterface.FrameCount;
            }
        }

        /// <summary>
        /// When OCRZoneIndex or CellNumber is omitted, C# passes System.Reflection.Missing.Value
        /// for an [Optional] object parameter. That value reaches the interface unchanged, which
        /// lets the engine tell an omitted argument apart from one that was supplied.
        /// </summary>
        public void Characters([In][Optional] object OCRZoneIndex, [In][Optional] object CellNumber, out Characters Characters)
        {
            Characters characters;
            ICharacters characters2 = this.pInterface.Characters(OCRZoneIndex, CellNumber);
            if (characters2 != null)
            {
                characters = new Characters(characters2);
            }
            else
            {
                characters = null;
            }
            Characters = characters;
        }

        /// <summary>
        /// Unlike Characters, this returns the engine's array directly with no managed wrapper. The
        /// optional arguments behave the same way.
        /// </summary>
        public IPROCHARACTER[] CharacterArray([In][Optional] object OCRZoneIndex, [In][Optional] object CellNumber)
        {
            return this.pInterface.CharacterArray(OCRZoneIndex, CellNumber);
        }

        public bool Selected
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.Selected;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.pInterface.Selected = value;
            }
        }

        public string Note
        {
            get
            {
                return this.pInterface.Note;
            }
            set
            {
                this.pInterface.Note = value;
            }
        }

        public bool FindAdditionalZones
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.FindAdditionalZones;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.pInterface.FindAdditionalZones = value;
            }
        }

        /// <summary>
        /// When the last two arguments are omitted, the image index defaults to the IMAGEINDEX
        /// value cast from 2 and Append defaults to false. Both are forwarded as given.
        /// </summary>
        public void SaveImage([In] string FileName, [In] IMF_FORMAT Format, [In][Optional, DefaultParameterValue((IMAGEINDEX)2)] IMAGEINDEX IMAGEINDEX, [In][Optional, MarshalAs(UnmanagedType.U1), DefaultParameterValue(false)] bool Append)
        {
            this.pInterface.SaveImage(FileName, Format, IMAGEINDEX, Append);
        }

        /// <summary>
        /// Rect is passed by reference to the interface, together with the same defaults as
        /// SaveImage.
        /// </summary>
        public void SaveImageArea([In] string FileName, [In] IMF_FORMAT Format, [In] ref IPRORECT Rect, [In][Optional, DefaultParameterValue((IMAGEINDEX)2)] IMAGEINDEX IMAGEINDEX, [In][Optional, MarshalAs(UnmanagedType.U1), DefaultParameterValue(false)] bool Append)
        {
            this.pInterface.SaveImageArea(FileName, Format, ref Rect, IMAGEINDEX, Append);
        }

        /// <summary>
        /// Unlike the Get methods, this calls an operation on the page instead of reading a
        /// property. The result describing the removed lines is wrapped only if it is non-null.
        /// </summary>
        public void RemoveLines(out RemovedLines RemovedLines)
        {
            RemovedLines lines;
            IRemovedLines lines2 = this.pInterface.RemoveLines();
            if (lines2 != null)
            {
                lines = new RemovedLines(lines2);
            }
            else
            {
                lines = null;
            }
            RemovedLines = lines;
        }

        public void ImagePreprocess()
        {
            this.pInterface.ImagePreprocess();
        }

        public void ApplyPreprocessTemplate([In] string Name, [In][MarshalAs(UnmanagedType.U1)] bool Embedded)
        {
            this.pInterface.ApplyPreprocessTemplate(Name, Embedded);
        }

        public void ApplyZoneTemplate([In] string Name, [In][MarshalAs(UnmanagedType.U1)] bool Embedded)
        {
            this.pInterface.ApplyZoneTemplate(Name, Embedded);
        }

        public void ApplyFormTemplate([In] string Name, [In][MarshalAs(UnmanagedType.U1)] bool Embedded)
        {
            this.pInterface.ApplyFormTemplate(Name, Embedded);
        }

        public void SaveFormTemplate([In] string Name, [In][MarshalAs(UnmanagedType.U1)] bool Embedded)
        {
            this.pInterface.SaveFormTemplate(Name, Embedded);
        }

        /// <summary>
        /// Forwards the point x, y. The engine returns the recommended zone type as the result and
        /// fills Rect through the out parameter.
        /// </summary>
        public ZONETYPE RecommendUserZone([In] int x, [In] int y, out IPRORECT Rect)
        {
            return this.pInterface.RecommendUserZone(x, y, out Rect);
        }

        public void LocateZones()
        {
            this.pInterface.LocateZones();
        }

        public void CreateFormTemplate()
        {
            this.pInterface.CreateFormTemplate();
        }

        public void Recognize()
        {
            this.pInterface.Recognize();
        }

        /// <summary>
        /// A null Converter is passed to the engine as a null IConverter. Otherwise the wrapper's
        /// own interface is passed, so the Converter must not have released it yet.
        /// </summary>
        public void ConvertResults([In][Optional, DefaultParameterValue("")] string FileName, [In][Optional, DefaultParameterValue(null)] Converter Converter)
        {
            IConverter converter;
            if (Converter != null)
            {
                converter = Converter.pInterface;
            }
            else
            {
                converter = null;
            }
            this.pInterface.ConvertResults(FileName, converter);
        }

        /// <summary>
        /// The CD methods address per-page data by a CD_TYPE plus a name. CDCount and CDName list
        /// the names of one type by index, and CDSetData and CDGetData store and read an object
        /// value under a name.
        /// </summary>
        public void CDRemove([In] CD_TYPE Type, [In] string Name)
        {
            this.pInterface.CDRemove(Type, Name);
        }

        public int CDCount([In] CD_TYPE Type)
        {
            return this.pInterface.CDCount(Type);
        }

        public string CDName([In] CD_TYPE Type, [In] int Index)
        {
            return this.pInterface.CDName(Type, Index);
        }

        public void CDSetData([In] CD_TYPE Type, [In] string Name, [In] object Data)
        {
            this.pInterface.CDSetData(Type, Name, Data);
        }

        public object CDGetData([In] CD_TYPE Type, [In] string Name)
        {
            return this.pInterface.CDGetData(Type, Name);
        }

        /// <summary>
        /// A null Document is forwarded as a null IDocument. When PageIndex is omitted it arrives
        /// as Missing.Value, like the optional arguments of Characters.
        /// </summary>
        public void CopyPage([In] Document Document, [In][Optional] object PageIndex)
        {
            IDocument document;
            if (Document != null)
            {
                document = Document.pInterface;
            }
            else
            {
                document = null;
            }
            this.pInterface.CopyPage(document, PageIndex);
        }

        /// <summary>
        /// Unwraps Document and forwards PageIndex exactly as CopyPage does, but calls the
        /// interface's MovePage.
        /// </summary>
        public void MovePage([In] Document Document, [In][Optional] object PageIndex)
        {
            IDocument document;
            if (Document != null)
            {
                document = Document.pInterface;
            }
            else
            {
                document = null;
            }
            this.pInterface.MovePage(document, PageIndex);
        }

        public void DetectFillingMethod()
        {
            this.pInterface.DetectFillingMethod();
        }

        /// <summary>
        /// The three colour weights are filled by the interface through the out parameters. Rect is
        /// passed by reference, and the image index defaults to the value cast from 2.
        /// </summary>
        public void DetectDropoutColorWeights(out int WRed, out int WGreen, out int WBlue, [In] ref IPRORECT Rect, [In][Optional, DefaultParameterValue((IMAGEINDEX)2)] IMAGEINDEX CSImgIndex)
        {
            this.pInterface.DetectDropoutColorWeights(out WRed, out WGreen, out WBlue, ref Rect, CSImgIndex);
        }

        /// <summary>
        /// Returns the frame structure for Index from the chosen image, using the same image index
        /// default as SaveImage.
        /// </summary>
        public IPROFRAME GetFrameInfo([In] int Index, [In][Optional, DefaultParameterValue((IMAGEINDEX)2)] IMAGEINDEX Image)
        {
            return this.pInterface.GetFrameInfo(Index, Image);
        }

        public void ConvertToDirectTXT([In] string FileName, [In] DTXTOUTPUTFORMATS Format)
        {
            this.pInterface.ConvertToDirectTXT(FileName, Format);
        }

        public bool KeepZoneOrder
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.KeepZoneOrder;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.pInterface.KeepZoneOrder = value;
            }
        }

        public bool Bookmarked
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.Bookmarked;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.pInterface.Bookmarked = value;
            }
        }

        public int State
        {
            get
            {
                return this.pInterface.State;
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
        /// Two separate Page wrappers are equal when their UniqueID values match. An argument that
        /// is null or not a Page returns false without touching the interface. Otherwise UniqueID
        /// is read from both pages, so comparing a disposed page throws.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            Page page = obj as Page;
            if (page == null)
            {
                return false;
            }
            return page.UniqueID == this.UniqueID;
        }

        /// <summary>
        /// Uses the same UniqueID that Equals compares, so pages that are equal always share a hash
        /// code. The ID is read from the engine on every call, and this throws after Dispose.
        /// </summary>
        public override int GetHashCode()
        {
            return this.UniqueID;
        }

        public void GetBackgroundZones(out BackgroundZones BackgroundZones)
        {
            BackgroundZones zones;
            IBackgroundZones zones2 = this.pInterface.BackgroundZones;
            if (zones2 != null)
            {
                zones = new BackgroundZones(zones2);
            }
            else
            {
                zones = null;
            }
            BackgroundZones = zones;
        }

        public PREPROCINFO PreprocessInfo
        {
            get
            {
                return this.pInterface.PreprocessInfo;
            }
        }

        public LANGUAGES[] Language
        {
            get
            {
                return this.pInterface.Language;
            }
        }

        /// <summary>
        /// p is true for an explicit Dispose and false when called from the finalizer. Both
        /// branches release the reference; the finalizer branch also writes strStack.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            if (p)
            {
                this.ReleaseInterface();
            }
            else
            {
                this.ReleaseInterfaceOnFinalize();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // This stops the finalizer from running later and repeating the work. Without it, the
            // finalizer would still find pInterface null and skip the release, but it would write
            // strStack again.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs only when Dispose was never called, and releases the reference through the finalize
        /// path.
        /// </summary>
        ~Page()
        {
            this.Dispose(false);
        }
    }
}
