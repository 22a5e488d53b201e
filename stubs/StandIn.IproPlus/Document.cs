/*
 * Stand-in for the OCR engine (a native COM server that these machines lack): the Document object.
 * Members that no job of the wrapper reaches answer E_NOTIMPL, as a COM server may.
 */
namespace StandIn.IproPlus
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using Normenex.JalveRix.CSDK.IproPlus;

    internal class Document : ConnectionPointContainer, IDocument
    {
        readonly Engine engine;
        internal readonly Pages pages;
        internal readonly int UniqueID;
        SettingManager settings;
        WFHandler handler;
        RecognitionLanguages languages;
        string fileName = "";
        string title = "";
        bool modified;

        public Document(Engine engine, int uniqueID)
        {
            this.engine = engine;
            UniqueID = uniqueID;
            pages = new Pages(engine, this);
        }

        internal void Changed()
        {
            modified = true;
        }

        void Fire(Action<IDocumentEvents> raise)
        {
            foreach (IDocumentEvents sink in Sinks<IDocumentEvents>())
                raise(sink);
        }

        /// <summary>
        /// The pages that a Pages argument names: all when it is missing, else one index or an array of
        /// indices.
        /// </summary>
        List<Page> Selected(object which)
        {
            if (which == null || which is System.Reflection.Missing)
                return new List<Page>(pages.items);
            List<Page> selected = new List<Page>();
            foreach (object index in which is Array ? (IEnumerable)which : new[] { which })
                selected.Add((Page)((IPages)pages)[Convert.ToInt32(index)]);
            return selected;
        }

        IEngine IDocument.Engine { get { return engine; } }
        IPages IDocument.Pages { get { return pages; } }
        IPage IDocument.ActivePage { get { throw Com.NotImplemented(); } }
        IStatistics IDocument.Statistics { get { return new Statistics(engine, this, pages.items); } }
        IRecognitionLanguages IDocument.RecognitionLanguages { get { return languages ?? (languages = new RecognitionLanguages(engine, this, engine.Languages)); } }
        IVerticalDictionaries IDocument.VerticalDictionaries { get { return new VerticalDictionaries(engine, this); } }
        IBarcodeTypes IDocument.BarcodeTypes { get { throw Com.NotImplemented(); } }
        ISettingManager IDocument.SettingManager { get { return settings ?? (settings = new SettingManager(engine, this, engine.Settings.Root.Copy())); } }
        IWFHandler IDocument.WFHandler { get { return handler ?? (handler = new WFHandler(engine, this)); } }
        int IDocument.UniqueID { get { return UniqueID; } }
        string IDocument.FileName { get { return fileName; } }
        string IDocument.WorkingFileName { get { throw Com.NotImplemented(); } }
        bool IDocument.Modified { get { return modified; } }
        string IDocument.Title
        {
            get { return title; }
            set
            {
                title = value ?? "";
                modified = true;
                Fire(sink => sink.FireTitleChanged(this, UniqueID, title));
            }
        }
        bool IDocument.Active { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        IntPtr IDocument.WindowHandle { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        int IDocument.AutoZoning_Column { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IDocument.AutoZoning_Form { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        int IDocument.AutoZoning_Graphics { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        int IDocument.AutoZoning_Table { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        int IDocument.ZoningFlags { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IDocument.NongriddedTableDetect { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IDocument.LookForHeaderFooter { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IDocument.LookForHyperlinks { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IDocument.LegalPleading { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        int IDocument.Brightness { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        int IDocument.BrightnessThreshold { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        IMG_DECOMP IDocument.DecompMethod { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IDocument.DespeckleMode { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IDocument.DownSample { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        IMG_DESKEW IDocument.Deskew { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        IMG_CONVERSION IDocument.Binarization { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        IMG_CONVERSION IDocument.Conversion { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        IMG_INVERT IDocument.Inversion { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IDocument.Correction { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IDocument.FaxCorrection { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IDocument.MORFax { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        IMG_RESENH IDocument.ResEnhancement { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        IMG_ROTATE IDocument.Rotation { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        int IDocument.Slope { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IDocument.KeepOCRImage { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IDocument.KeepOriginalImage { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        RETAINCOLOR IDocument.RetainColors { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IDocument.Check { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        FILLINGMETHOD IDocument.DefaultFillingMethod { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        RECOGNITIONMODULE IDocument.DefaultRecognitionModule { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        CHR_FILTER IDocument.Filter { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        string IDocument.FilterPlus { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        int IDocument.HNRBoxHeight { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        int IDocument.HNRBoxSpace { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        int IDocument.HNRBoxWidth { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        HNR_STYLE IDocument.HNRStyle { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IDocument.HNRSpaceIncluded { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        LANGUAGES IDocument.UILang { get { return LANGUAGES.LANG_ENG; } set { UILanguages.Check(value); } }
        string IDocument.LanguagePlus { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        LANGUAGES IDocument.SpellLanguage { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IDocument.SingleLanguageDetection { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        string IDocument.MissingSymbol { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        string IDocument.RejectionSymbol { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        RMTRADEOFF IDocument.TradeOff { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IDocument.OMRFill { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        OMR_FRAME IDocument.OMRFrame { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        OMR_SENSE IDocument.OMRSensitivity { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        int IDocument.OCRThreadCount { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        void IDocument.Open(string DocName)
        {
            if (!File.Exists(DocName))
                throw new FileNotFoundException("The document was not found.", DocName);
            pages.items.Clear();
            foreach (string line in File.ReadAllLines(DocName))
            {
                string[] fields = line.Split('\t');
                if (fields[0] == "title")
                    title = fields[1];
                else if (fields[0] == "page")
                    pages.items.Add(new Page(engine, this, fields[1], fields[2] == "1"));
            }
            fileName = DocName;
            modified = false;
            Fire(sink => sink.FireDocumentLoaded(this, UniqueID));
        }
        void IDocument.Save(object DocName)
        {
            string name = DocName as string;
            if (string.IsNullOrEmpty(name))
                name = fileName;
            if (string.IsNullOrEmpty(name))
                throw Com.InvalidArgument("DocName");
            List<string> lines = new List<string> { "title\t" + title };
            foreach (Page page in pages.items)
                lines.Add("page\t" + page.ImageFile + "\t" + (page.recognized ? "1" : "0"));
            File.WriteAllLines(name, lines);
            fileName = name;
            modified = false;
            Fire(sink => sink.FireDocumentSaved(this, UniqueID));
        }
        void IDocument.Close()
        {
            engine.Closed(this);
            Fire(sink => sink.FireDocumentClosed(this, UniqueID));
        }
        void IDocument.ClearModified() { throw Com.NotImplemented(); }
        void IDocument.CleanBuffers() { throw Com.NotImplemented(); }
        void IDocument.SetDefaults() { throw Com.NotImplemented(); }
        void IDocument.LoadSettings(string SettingFile) { throw Com.NotImplemented(); }
        void IDocument.SaveSettings(string SettingFile) { throw Com.NotImplemented(); }
        void IDocument.EnableUIMode(bool Enable) { throw Com.NotImplemented(); }
        void IDocument.ExecuteWorkflow(string FileName)
        {
            IWFHandler workflow = ((IDocument)this).WFHandler;
            workflow.LoadWF(FileName);
            workflow.StartWorkflow(true, WFPROCMODE.WPM_LINEAR_MODE);
        }
        IPage IDocument.LoadImage(string FileName, int InsertPos, int IMAGEINDEX)
        {
            if (!File.Exists(FileName))
                throw new FileNotFoundException("The image file was not found.", FileName);
            Page page = new Page(engine, this, Path.GetFullPath(FileName), false);
            pages.items.Insert(InsertPos < 0 || InsertPos > pages.items.Count ? pages.items.Count : InsertPos, page);
            modified = true;
            return page;
        }
        IPage IDocument.LoadBitmap(IMemoryBitmap Bitmap, int InsertPos) { return ((IDocument)this).LoadImage(MemoryBitmap.WorkingFile(Bitmap), InsertPos, 0); }
        IPage IDocument.ScanImage(IScanner UsedScanner, int InsertPos)
        {
            Scanner scanner = UsedScanner as Scanner;
            if (scanner == null)
                throw Com.InvalidArgument("UsedScanner");
            return ((IDocument)this).LoadImage(scanner.Scan(), InsertPos, 0);
        }
        void IDocument.ImagePreprocess(object Pages) { throw Com.NotImplemented(); }
        void IDocument.LocateZones(object Pages) { throw Com.NotImplemented(); }
        void IDocument.Recognize(object Pages)
        {
            foreach (Page page in Selected(Pages))
                ((IPage)page).Recognize();
            Fire(sink => sink.FireStatisticsChanged(this, UniqueID));
        }
        void IDocument.ConvertResults(string FileName, IConverter Converter, object Pages)
        {
            if (string.IsNullOrEmpty(FileName))
                throw Com.InvalidArgument("FileName");
            ((Converter)(Converter ?? engine.DefaultConverter)).Write(FileName, Selected(Pages).ConvertAll(page => page.Text));
        }
        void IDocument.ProcessPages(object Images, string OutputFileName, IConverter Converter) { throw Com.NotImplemented(); }
        void IDocument.SaveImages(string FileName, IMF_FORMAT Format, object MultiPage, object Range, object NumberingBase, object NumberingDigits, object IMAGEINDEX) { throw Com.NotImplemented(); }
        ISearchText IDocument.GetFindText(int Page, int Position, object WordList, FINDTEXTFLAG Flags, int WordEnvLen)
        {
            return new SearchText(pages.items, Page, Position, WordList, Flags, WordEnvLen);
        }
        void IDocument.ApplyFormTemplate(string Name, bool Embedded, object Pages)
        {
            foreach (Page page in Selected(Pages))
                ((IPage)page).ApplyFormTemplate(Name, Embedded);
        }
        void IDocument.ApplyPreprocessTemplate(string Name, bool Embedded, object Pages) { throw Com.NotImplemented(); }
        void IDocument.ApplyZoneTemplate(string Name, bool Embedded, object Pages) { throw Com.NotImplemented(); }
        void IDocument.SetPreprocessTemplate(string Name, bool Embedded) { throw Com.NotImplemented(); }
        void IDocument.GetPreprocessTemplate(out string Name, out bool Embedded) { throw Com.NotImplemented(); }
        void IDocument.SetZoneTemplate(string Name, bool Embedded) { throw Com.NotImplemented(); }
        void IDocument.GetZoneTemplate(out string Name, out bool Embedded) { throw Com.NotImplemented(); }
        void IDocument.SetTrainingData(string Name, bool Embedded) { throw Com.NotImplemented(); }
        void IDocument.GetTrainingData(out string Name, out bool Embedded) { throw Com.NotImplemented(); }
        void IDocument.SetUserDictionary(string Name, bool Embedded, object SectionName) { throw Com.NotImplemented(); }
        void IDocument.GetUserDictionary(out string Name, out bool Embedded, out object SectionName) { throw Com.NotImplemented(); }
        void IDocument.CDExport(CD_TYPE Type, string Name, string FileName) { throw Com.NotImplemented(); }
        void IDocument.CDImport(CD_TYPE Type, string Name, string FileName) { throw Com.NotImplemented(); }
        int IDocument.CDCount(CD_TYPE Type) { throw Com.NotImplemented(); }
        object IDocument.CDGetData(CD_TYPE Type, string Name) { throw Com.NotImplemented(); }
        string IDocument.CDName(CD_TYPE Type, int Index) { throw Com.NotImplemented(); }
        void IDocument.CDNameEx(CD_TYPE Type, int Index, out string Name, out string FullPath) { throw Com.NotImplemented(); }
        void IDocument.CDRemove(CD_TYPE Type, string Name) { throw Com.NotImplemented(); }
        void IDocument.CDSetData(CD_TYPE Type, string Name, object Data) { throw Com.NotImplemented(); }
        string IDocument.GetDocumentProperty(DOCUMENT_PROPERTY Type) { throw Com.NotImplemented(); }
        void IDocument.SetDocumentProperty(DOCUMENT_PROPERTY Type, string Value) { throw Com.NotImplemented(); }
        void IDocument.GetDropoutColorWeights(out int Red, out int Green, out int Blue) { throw Com.NotImplemented(); }
        void IDocument.SetDropoutColorWeights(int Red, int Green, int Blue) { throw Com.NotImplemented(); }
        void IDocument.GetThumbnailImgInfo(out IImageInfo Info, out uint Color) { throw Com.NotImplemented(); }
        void IDocument.SetThumbnailImgInfo(IImageInfo Info, uint Color) { throw Com.NotImplemented(); }
    }
}
