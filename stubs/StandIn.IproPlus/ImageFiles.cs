/*
 * Stand-in for the OCR engine (a native COM server that these machines lack): the image files the
 * engine has opened. An image file's pages are the frames of the file (System.Drawing); its format
 * is read from the file's content, and SaveAs writes a page as PNG, BMP, TIFF or JPEG. Members
 * that no job of the wrapper reaches answer E_NOTIMPL, as a COM server may.
 */
namespace StandIn.IproPlus
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using Normenex.JalveRix.CSDK.IproPlus;

    internal class ImageFile : IImageFile
    {
        readonly Engine engine;
        readonly string fileName;
        string name;

        public ImageFile(Engine engine, string fileName)
        {
            if (!File.Exists(fileName))
                throw new FileNotFoundException("The image file was not found.", fileName);
            this.engine = engine;
            this.fileName = Path.GetFullPath(fileName);
            name = Path.GetFileName(fileName);
        }

        /// <summary>The file format of System.Drawing that an engine format names; null for the others.</summary>
        internal static ImageFormat FileFormat(IMF_FORMAT Format)
        {
            return Format == IMF_FORMAT.FF_PNG ? ImageFormat.Png : Format == IMF_FORMAT.FF_BMP_NO ? ImageFormat.Bmp
                : Format == IMF_FORMAT.FF_JPG ? ImageFormat.Jpeg : Format.ToString().StartsWith("FF_TIF") ? ImageFormat.Tiff : null;
        }

        /// <summary>The page (frame) of the file; Missing or -1 is the first.</summary>
        Bitmap Open(int Page)
        {
            Bitmap image = new Bitmap(fileName);
            int count = image.GetFrameCount(FrameDimension.Page);
            if (Page < -1 || Page >= count)
            {
                image.Dispose();
                throw Com.InvalidArgument("Page");
            }
            image.SelectActiveFrame(FrameDimension.Page, Math.Max(0, Page));
            return image;
        }

        string IImageFile.FileName { get { return fileName; } }
        string IImageFile.Name { get { return name; } set { name = value; } }
        bool IImageFile.AlwaysOpen { get { return false; } set { throw Com.NotImplemented(); } }
        int IImageFile.PageCount
        {
            get
            {
                using (Bitmap image = new Bitmap(fileName))
                    return image.GetFrameCount(FrameDimension.Page);
            }
        }
        IMF_FORMAT IImageFile.Format(int Page)
        {
            using (Bitmap image = Open(Page))
            {
                Guid format = image.RawFormat.Guid;
                return format == ImageFormat.Png.Guid ? IMF_FORMAT.FF_PNG : format == ImageFormat.Bmp.Guid ? IMF_FORMAT.FF_BMP_NO : format == ImageFormat.Jpeg.Guid ? IMF_FORMAT.FF_JPG
                    : format == ImageFormat.Tiff.Guid ? IMF_FORMAT.FF_TIFNO : format == ImageFormat.Gif.Guid ? IMF_FORMAT.FF_GIF : IMF_FORMAT.FF_SIZE;
            }
        }
        IImageInfo IImageFile.Info(int Page)
        {
            using (Bitmap image = Open(Page))
                return new ImageInfo(image);
        }
        bool IImageFile.Paletted(int Page) { throw Com.NotImplemented(); }
        object IImageFile.GetPalette(int Page) { throw Com.NotImplemented(); }
        void IImageFile.SetPalette(int Page, object Palette) { throw Com.NotImplemented(); }
        IEngine IImageFile.Engine { get { return engine; } }
        void IImageFile.SaveAs(string FileName, IMF_FORMAT Format, int Page)
        {
            ImageFormat format = FileFormat(Format);
            if (format == null)
                throw Com.NotImplemented();
            using (Bitmap image = Open(Page))
            using (Bitmap copy = new Bitmap(image))
                copy.Save(FileName, format);
        }
        void IImageFile.SaveArea(string FileName, IMF_FORMAT Format, int Page, ref IPRORECT Rect) { throw Com.NotImplemented(); }
        IMemoryBitmap IImageFile.CreateMemoryBitmap(int Page) { throw Com.NotImplemented(); }
        IMemoryBitmap IImageFile.CreateMemoryBitmapArea(int Page, ref IPRORECT Rect) { throw Com.NotImplemented(); }
        void IImageFile.CreatePage(IImageInfo Info, int Page, IMF_FORMAT DstFormat) { throw Com.NotImplemented(); }
        void IImageFile.CreatePageFromBitmap(IMemoryBitmap Bitmap, int Page, IMF_FORMAT DstFormat) { throw Com.NotImplemented(); }
        void IImageFile.UpdatePageFromBitmap(IMemoryBitmap Bitmap, int Page, IMF_FORMAT DstFormat) { throw Com.NotImplemented(); }
        void IImageFile.AppendPage(IImageFile SrcImage, int SrcPage, IMF_FORMAT DstFormat) { throw Com.NotImplemented(); }
        void IImageFile.InsertPage(int Page, IImageFile SrcImage, int SrcPage, IMF_FORMAT DstFormat) { throw Com.NotImplemented(); }
        void IImageFile.UpdatePage(int Page, IImageFile SrcImage, int SrcPage, IMF_FORMAT DstFormat) { throw Com.NotImplemented(); }
        void IImageFile.DeletePage(int Page) { throw Com.NotImplemented(); }
        void IImageFile.Pack() { throw Com.NotImplemented(); }
        bool IImageFile.IsBlank(int Page) { throw Com.NotImplemented(); }
        void IImageFile.Clear(ref IPRORECT Rect, int Page) { throw Com.NotImplemented(); }
        void IImageFile.Invert(ref IPRORECT Rect, int Page) { throw Com.NotImplemented(); }
        void IImageFile.Rotate(IMG_ROTATE Rotation, int Page) { throw Com.NotImplemented(); }
        void IImageFile.Transform(int BitsPerPixel, ref IPROSIZE Size, int Page) { throw Com.NotImplemented(); }
        void IImageFile.TransformPalette(ref IPROSIZE Size, int Page) { throw Com.NotImplemented(); }
        void IImageFile.TransformByPoints(object Original, object Transformed, ref IPROSIZE Size, int Page) { throw Com.NotImplemented(); }
        void IImageFile.TransformByMatrix(double M00, double M01, double M02, double M10, double M11, double M12, double M20, double M21, ref IPROSIZE Size, int Page) { throw Com.NotImplemented(); }
        void IImageFile.Convert2BW(IMG_CONVERSION Conversion, int Brightness, int Threshold, IMG_RESENH ResolEnh, int Page) { throw Com.NotImplemented(); }
        IMG_ROTATE IImageFile.DetectSkew(out int Slope, int Page) { throw Com.NotImplemented(); }
        void IImageFile.Deskew(int Slope, int Page) { throw Com.NotImplemented(); }
        void IImageFile.Deskew3D(int Page) { throw Com.NotImplemented(); }
        void IImageFile.Despeckle(int Page) { throw Com.NotImplemented(); }
        IRemovedLines IImageFile.RemoveLines(ref IPRORECT Rect, int Page) { throw Com.NotImplemented(); }
        int IImageFile.UniqueID { get { throw Com.NotImplemented(); } }
    }

    internal class ImageFiles : IImageFiles
    {
        readonly Engine engine;
        readonly List<ImageFile> items = new List<ImageFile>();

        public ImageFiles(Engine engine)
        {
            this.engine = engine;
        }

        IEnumerator IImageFiles.GetEnumerator() { return items.ToArray().GetEnumerator(); }
        IImageFile IImageFiles.this[int __unnamed000] { get { return Com.Item(items, __unnamed000); } }
        int IImageFiles.Count { get { return items.Count; } }
        IEngine IImageFiles.Engine { get { return engine; } }
        IImageFile IImageFiles.Add(string FileName)
        {
            ImageFile file = new ImageFile(engine, FileName);
            items.Add(file);
            return file;
        }
        void IImageFiles.Remove(object Item) { throw Com.NotImplemented(); }
        void IImageFiles.RemoveAll() { throw Com.NotImplemented(); }
        IImageFile IImageFiles.CreateImageFromBitmap(string FileName, IMF_FORMAT Format, IMemoryBitmap Bitmap) { throw Com.NotImplemented(); }
        IImageFile IImageFiles.CreateImageFromPage(string FileName, IMF_FORMAT Format, IImageFile Image, int Page) { throw Com.NotImplemented(); }
        IPROSIZE IImageFiles.MaxPix { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        IPROSIZE IImageFiles.MaxInch { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        IPROSIZE IImageFiles.MinPix { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
    }
}
