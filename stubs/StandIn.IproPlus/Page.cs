/*
 * Stand-in for the OCR engine (a native COM server that these machines lack): the Page object.
 * Members that no job of the wrapper reaches answer E_NOTIMPL, as a COM server may.
 */
namespace StandIn.IproPlus
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Diagnostics;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Normenex.JalveRix.CSDK.IproPlus;

    internal class Page : IPage
    {
        readonly Engine engine;
        readonly Document document;
        internal readonly string ImageFile;
        internal bool recognized;
        string text;
        internal Layout Layout;
        static int lastID;
        internal readonly int UniqueID = ++lastID;
        readonly UserZones userZones;
        System.Drawing.Bitmap currentImage;
        internal int RecognitionTime, ImageLoadTime;

        public Page(Engine engine, Document document, string imageFile, bool recognized)
        {
            this.engine = engine;
            this.document = document;
            ImageFile = imageFile;
            userZones = new UserZones(engine, document);
            if (recognized)
                ((IPage)this).Recognize();
        }

        /// <summary>
        /// The recognized text; empty until the page is recognized.
        /// </summary>
        internal string Text
        {
            get { return recognized ? text : ""; }
        }

        int IPage.PageNumber { get { return document.pages.items.IndexOf(this) + 1; } }
        bool IPage.Active { get { throw Com.NotImplemented(); } }
        bool IPage.Preprocessed { get { throw Com.NotImplemented(); } }
        bool IPage.Recognized { get { return recognized; } }
        IImage IPage.Image { get { return new Image(this); } }

        /// <summary>The current image: a copy of the image file that the image operations change.</summary>
        internal System.Drawing.Bitmap CurrentImage
        {
            get
            {
                if (currentImage == null)
                    using (System.Drawing.Bitmap original = new System.Drawing.Bitmap(ImageFile))
                        currentImage = new System.Drawing.Bitmap(original);
                return currentImage;
            }
        }
        IUserZones IPage.UserZones { get { return userZones; } }
        IOCRZones IPage.OCRZones { get { return new OCRZones(this); } }
        IStatistics IPage.Statistics { get { return new Statistics(engine, document, new List<Page> { this }); } }
        IEngine IPage.Engine { get { return engine; } }
        IDocument IPage.Document { get { return document; } }
        int IPage.FrameCount { get { throw Com.NotImplemented(); } }
        /// <summary>
        /// The characters of the page, or of one of its OCR zones; the characters of one table
        /// cell are not given (CellNumber is refused).
        /// </summary>
        ICharacters IPage.Characters(object OCRZoneIndex, object CellNumber)
        {
            if (!(CellNumber == null || CellNumber is Missing))
                throw Com.InvalidArgument("CellNumber");
            if (Layout == null)
                return new Characters(null, new int[0]);
            OCRZone zone = new OCRZones(this).Selected(OCRZoneIndex);
            return new Characters(Layout, zone == null ? Layout.Characters(0, Layout.Text.Length - 1) : Layout.Characters(zone.First, zone.Last));
        }
        IPROCHARACTER[] IPage.CharacterArray(object OCRZoneIndex, object CellNumber) { return BackgroundZones.CharacterArray(this, OCRZoneIndex, CellNumber); }
        bool IPage.Selected { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        string IPage.Note { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IPage.FindAdditionalZones { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        /// <summary>Writes the current or the original image as PNG, BMP, TIFF or JPEG.</summary>
        void IPage.SaveImage(string FileName, IMF_FORMAT Format, IMAGEINDEX IMAGEINDEX, bool Append)
        {
            System.Drawing.Imaging.ImageFormat format = StandIn.IproPlus.ImageFile.FileFormat(Format);
            if (format == null || Append)
                throw Com.NotImplemented();
            if (string.IsNullOrEmpty(FileName) || !(IMAGEINDEX == IMAGEINDEX.II_CURRENT || IMAGEINDEX == IMAGEINDEX.II_ORIGINAL))
                throw Com.InvalidArgument(string.IsNullOrEmpty(FileName) ? "FileName" : "IMAGEINDEX");
            if (IMAGEINDEX == IMAGEINDEX.II_ORIGINAL)
                using (System.Drawing.Bitmap original = new System.Drawing.Bitmap(ImageFile))
                    original.Save(FileName, format);
            else
                CurrentImage.Save(FileName, format);
        }
        void IPage.SaveImageArea(string FileName, IMF_FORMAT Format, ref IPRORECT Rect, IMAGEINDEX IMAGEINDEX, bool Append) { throw Com.NotImplemented(); }
        IRemovedLines IPage.RemoveLines() { return new RemovedLines(RemovedLine.Remove(CurrentImage)); }
        void IPage.ImagePreprocess() { throw Com.NotImplemented(); }
        void IPage.ApplyPreprocessTemplate(string Name, bool Embedded) { throw Com.NotImplemented(); }
        void IPage.ApplyZoneTemplate(string Name, bool Embedded) { throw Com.NotImplemented(); }
        void IPage.ApplyFormTemplate(string Name, bool Embedded) { userZones.Apply(Name, Embedded); }
        void IPage.SaveFormTemplate(string Name, bool Embedded) { userZones.Save(Name, Embedded); }
        ZONETYPE IPage.RecommendUserZone(int x, int y, out IPRORECT Rect) { throw Com.NotImplemented(); }
        void IPage.LocateZones() { throw Com.NotImplemented(); }
        void IPage.CreateFormTemplate() { throw Com.NotImplemented(); }
        /// <summary>
        /// Recognition stand-in: the text of the page is the .txt file of the same name beside its image
        /// file; a page without one holds no text.
        /// </summary>
        void IPage.Recognize()
        {
            Stopwatch watch = Stopwatch.StartNew();
            string textFile = Path.ChangeExtension(ImageFile, ".txt");
            text = File.Exists(textFile) ? File.ReadAllText(textFile).Replace("\r\n", "\n").TrimEnd('\n') : "";
            text = userZones.Recognized(text, ImageFile);
            RecognitionTime = (int)watch.ElapsedMilliseconds;
            watch.Restart();
            Layout = new Layout(text, ImageFile);
            ImageLoadTime = (int)watch.ElapsedMilliseconds;
            recognized = true;
            document.Changed();
        }
        void IPage.ConvertResults(string FileName, IConverter Converter)
        {
            if (string.IsNullOrEmpty(FileName))
                throw Com.InvalidArgument("FileName");
            ((Converter)(Converter ?? engine.DefaultConverter)).Write(FileName, new List<string> { Text });
        }
        void IPage.CDRemove(CD_TYPE Type, string Name) { throw Com.NotImplemented(); }
        int IPage.CDCount(CD_TYPE Type) { throw Com.NotImplemented(); }
        string IPage.CDName(CD_TYPE Type, int Index) { throw Com.NotImplemented(); }
        void IPage.CDSetData(CD_TYPE Type, string Name, object Data) { throw Com.NotImplemented(); }
        object IPage.CDGetData(CD_TYPE Type, string Name) { throw Com.NotImplemented(); }
        void IPage.CopyPage(IDocument Document, object PageIndex) { throw Com.NotImplemented(); }
        void IPage.MovePage(IDocument Document, object PageIndex) { throw Com.NotImplemented(); }
        void IPage.DetectFillingMethod() { throw Com.NotImplemented(); }
        void IPage.DetectDropoutColorWeights(out int WRed, out int WGreen, out int WBlue, ref IPRORECT Rect, IMAGEINDEX CSImgIndex) { throw Com.NotImplemented(); }
        IPROFRAME IPage.GetFrameInfo(int Index, IMAGEINDEX Image) { throw Com.NotImplemented(); }
        void IPage.ConvertToDirectTXT(string FileName, DTXTOUTPUTFORMATS Format) { throw Com.NotImplemented(); }
        bool IPage.KeepZoneOrder { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IPage.Bookmarked { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        int IPage.State { get { throw Com.NotImplemented(); } }
        int IPage.UniqueID { get { return UniqueID; } }
        IBackgroundZones IPage.BackgroundZones { get { return new BackgroundZones(this); } }
        PREPROCINFO IPage.PreprocessInfo { get { throw Com.NotImplemented(); } }
        LANGUAGES[] IPage.Language { get { throw Com.NotImplemented(); } }
    }
}
