/*
 * Stand-in for the OCR engine (a native COM server that these machines lack): the Image object
 * of a page and its ImageInfo. The original image is the page's file; the current image is a
 * copy of it in memory that the operations change, pixel by pixel (System.Drawing): rotate and
 * flip, invert a rectangle, convert to black and white at a threshold (the mean brightness when
 * the conversion is automatic), test for a blank page, and find and remove lines. Members that
 * no job of the wrapper reaches answer E_NOTIMPL, as a COM server may.
 */
namespace StandIn.IproPlus
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using Normenex.JalveRix.CSDK.IproPlus;

    internal class Image : IImage
    {
        readonly Page page;

        public Image(Page page)
        {
            this.page = page;
        }

        Bitmap Current { get { return page.CurrentImage; } }

        internal static int Brightness(Color color) { return (color.R * 299 + color.G * 587 + color.B * 114) / 1000; }

        /// <summary>The part of the current image that a rectangle covers.</summary>
        Rectangle Clip(IPRORECT rect)
        {
            return Rectangle.Intersect(Rectangle.FromLTRB(rect.left, rect.top, rect.right, rect.bottom), new Rectangle(Point.Empty, Current.Size));
        }

        IImageInfo IImage.ImageInfo(IMAGEINDEX Image)
        {
            if (Image == IMAGEINDEX.II_ORIGINAL)
                using (Bitmap original = new Bitmap(page.ImageFile))
                    return new ImageInfo(original);
            if (Image != IMAGEINDEX.II_CURRENT)
                throw Com.InvalidArgument("Image");
            return new ImageInfo(Current);
        }
        bool IImage.Paletted(IMAGEINDEX Image) { throw Com.NotImplemented(); }
        object IImage.Palette(IMAGEINDEX Image) { throw Com.NotImplemented(); }
        IEngine IImage.Engine { get { return ((IPage)page).Engine; } }
        IDocument IImage.Document { get { return ((IPage)page).Document; } }
        IPROSIZE IImage.Resolution { set { throw Com.NotImplemented(); } }
        bool IImage.MatchFileFormat(IMF_FORMAT ImgFileFormat) { throw Com.NotImplemented(); }
        /// <summary>The pixels of a rectangle of the current image (an empty rectangle: all of it).</summary>
        IMemoryBitmap IImage.GetToMemory(IMAGEINDEX Image, ref IPRORECT Rect)
        {
            Rectangle area = Rect.right <= Rect.left || Rect.bottom <= Rect.top ? new Rectangle(Point.Empty, Current.Size) : Clip(Rect);
            if (Image != IMAGEINDEX.II_CURRENT || area.IsEmpty)
                throw Com.InvalidArgument(area.IsEmpty ? "Rect" : "Image");
            return new MemoryBitmap((Engine)((IImage)this).Engine, Current.Clone(area, Current.PixelFormat));
        }
        IPROPOINT IImage.TransformCoordinates(IMAGEINDEX SrcImage, ref IPROPOINT Point, IMAGEINDEX DstImage) { throw Com.NotImplemented(); }
        /// <summary>Blank: every pixel has the colour of the first one.</summary>
        bool IImage.IsBlank()
        {
            Color first = Current.GetPixel(0, 0);
            for (int y = 0; y < Current.Height; y++)
                for (int x = 0; x < Current.Width; x++)
                    if (Current.GetPixel(x, y).ToArgb() != first.ToArgb())
                        return false;
            return true;
        }
        IMG_ROTATE IImage.DetectSkew(out int Slope) { throw Com.NotImplemented(); }
        void IImage.Deskew(int Slope) { throw Com.NotImplemented(); }
        void IImage.Despeckle() { throw Com.NotImplemented(); }
        void IImage.Invert(ref IPRORECT Rect)
        {
            Rectangle area = Clip(Rect);
            for (int y = area.Top; y < area.Bottom; y++)
                for (int x = area.Left; x < area.Right; x++)
                {
                    Color color = Current.GetPixel(x, y);
                    Current.SetPixel(x, y, Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B));
                }
        }
        /// <summary>ROT_RIGHT turns clockwise; a FLIPPED rotation mirrors left to right first.</summary>
        void IImage.Rotate(IMG_ROTATE Rotation)
        {
            RotateFlipType type;
            switch (Rotation)
            {
                case IMG_ROTATE.ROT_NO: type = RotateFlipType.RotateNoneFlipNone; break;
                case IMG_ROTATE.ROT_RIGHT: type = RotateFlipType.Rotate90FlipNone; break;
                case IMG_ROTATE.ROT_DOWN: type = RotateFlipType.Rotate180FlipNone; break;
                case IMG_ROTATE.ROT_LEFT: type = RotateFlipType.Rotate270FlipNone; break;
                case IMG_ROTATE.ROT_FLIPPED: type = RotateFlipType.RotateNoneFlipX; break;
                case IMG_ROTATE.ROT_RIGHT_FLIPPED: type = RotateFlipType.Rotate90FlipX; break;
                case IMG_ROTATE.ROT_DOWN_FLIPPED: type = RotateFlipType.Rotate180FlipX; break;
                case IMG_ROTATE.ROT_LEFT_FLIPPED: type = RotateFlipType.Rotate270FlipX; break;
                default: throw Com.NotImplemented();
            }
            Current.RotateFlip(type);
        }
        /// <summary>
        /// CNV_SET takes Threshold (0 to 255), CNV_AUTO and CNV_GLOBAL the mean brightness of the
        /// image; pixels at or above it turn white, the others black. CNV_NO leaves the image.
        /// </summary>
        void IImage.Convert2BW(IMG_CONVERSION Conversion, int Brightness, int Threshold, IMG_RESENH ResolEnh)
        {
            if (Conversion == IMG_CONVERSION.CNV_NO)
                return;
            if (Conversion == IMG_CONVERSION.CNV_GRAY || Threshold < 0 || Threshold > 255)
                throw Conversion == IMG_CONVERSION.CNV_GRAY ? Com.NotImplemented() : Com.InvalidArgument("Threshold");
            if (Conversion != IMG_CONVERSION.CNV_SET)
            {
                long sum = 0;
                for (int y = 0; y < Current.Height; y++)
                    for (int x = 0; x < Current.Width; x++)
                        sum += Image.Brightness(Current.GetPixel(x, y));
                Threshold = (int)(sum / ((long)Current.Width * Current.Height));
            }
            for (int y = 0; y < Current.Height; y++)
                for (int x = 0; x < Current.Width; x++)
                    Current.SetPixel(x, y, Image.Brightness(Current.GetPixel(x, y)) >= Threshold ? Color.White : Color.Black);
        }
        void IImage.Render(IntPtr DC, IPRORECT SourceRect, IPRORECT DestRect, IMAGEINDEX Image) { throw Com.NotImplemented(); }
        IMemoryBitmap IImage.RenderToMemory(IPRORECT SourceRect, IPROSIZE DestSize, IMAGEINDEX Image) { throw Com.NotImplemented(); }
        void IImage.GetOrigin(out string Source, out int PageNamber)
        {
            Source = page.ImageFile;
            PageNamber = 0;
        }
        void IImage.DespeckleByMethod(ref IPRORECT Rect, DESPECKLE_METHOD Method, int Level) { throw Com.NotImplemented(); }
        IPRORECT[] IImage.DetectPunchHoles(IPRORECT[] ROIs, int MinDiameter, int MaxDiameter) { throw Com.NotImplemented(); }
        void IImage.RemovePunchHoles(IPRORECT[] Holes) { throw Com.NotImplemented(); }
        void IImage.RemoveBorders(int MaxWidth) { throw Com.NotImplemented(); }
        void IImage.AutoCrop(int LeftRightMargin, int TopBottomMargin, int Flags) { throw Com.NotImplemented(); }
        void IImage.Erode(ERO_DIL_TYPE Type) { throw Com.NotImplemented(); }
        void IImage.Dilate(ERO_DIL_TYPE Type) { throw Com.NotImplemented(); }
        void IImage.Convert(int BitsPerPixel, int Flags) { throw Com.NotImplemented(); }
        void IImage.Fill(ref IPRORECT Rect, uint Color, FILLAREA_FLAGS Flags) { throw Com.NotImplemented(); }
        IMemoryBitmap IImage.RenderToMemoryByParams(IPRORECT SourceRect, IPROSIZE DestSize, IMAGEINDEX Image, IMG_STRETCHMODE StretchMode, IMG_LINEORDER LineOrder, IMG_RGBORDER RGBOrder, bool Strict) { throw Com.NotImplemented(); }
        void IImage.Copy(ref IPRORECT RectTarget, IImage ImageSource, ref IPRORECT RectSource) { throw Com.NotImplemented(); }
        void IImage.Merge(ref IPRORECT RectTarget, IImage ImageSource, ref IPRORECT RectSource, uint Color) { throw Com.NotImplemented(); }
    }

    [Guid("07EC36CE-59F0-4C54-A32B-2CA546461AF1")]
    internal class ImageInfo : IImageInfo
    {
        int width, height, dpix, dpiy, bitsPerPixel;

        /// <summary>An empty description, for the wrapper's ImageInfo constructor.</summary>
        public ImageInfo()
        {
        }

        public ImageInfo(Bitmap image)
        {
            width = image.Width;
            height = image.Height;
            dpix = (int)Math.Round(image.HorizontalResolution);
            dpiy = (int)Math.Round(image.VerticalResolution);
            bitsPerPixel = System.Drawing.Image.GetPixelFormatSize(image.PixelFormat);
        }

        int IImageInfo.Width { get { return width; } set { width = value; } }
        int IImageInfo.Height { get { return height; } set { height = value; } }
        int IImageInfo.DPIX { get { return dpix; } set { dpix = value; } }
        int IImageInfo.DPIY { get { return dpiy; } set { dpiy = value; } }
        /// <summary>Lines are padded to whole 32-bit words.</summary>
        int IImageInfo.BytesPerLine { get { return (width * bitsPerPixel + 31) / 32 * 4; } }
        int IImageInfo.BitsPerPixel { get { return bitsPerPixel; } set { bitsPerPixel = value; } }
    }

    /// <summary>
    /// A line that RemoveLines took out of the current image: dark pixels (brightness below 128)
    /// running over at least half the image's width (or height, for a vertical line), on rows
    /// (columns) next to each other with the same run; Width is the number of those rows.
    /// </summary>
    internal class RemovedLine : IRemovedLine
    {
        internal int StartX, StartY, EndX, EndY, Width;
        internal bool Vertical;

        int IRemovedLine.StartX { get { return StartX; } }
        int IRemovedLine.StartY { get { return StartY; } }
        int IRemovedLine.EndX { get { return EndX; } }
        int IRemovedLine.EndY { get { return EndY; } }
        int IRemovedLine.Width { get { return Width; } }
        bool IRemovedLine.Vertical { get { return Vertical; } }

        /// <summary>Finds the lines of the image, then paints them white.</summary>
        internal static List<RemovedLine> Remove(Bitmap image)
        {
            List<RemovedLine> lines = Find(image, false).Concat(Find(image, true)).ToList();
            foreach (RemovedLine line in lines)
                for (int y = line.StartY; y <= line.EndY + (line.Vertical ? 0 : line.Width - 1); y++)
                    for (int x = line.StartX; x <= line.EndX + (line.Vertical ? line.Width - 1 : 0); x++)
                        image.SetPixel(x, y, Color.White);
            return lines;
        }

        static List<RemovedLine> Find(Bitmap image, bool vertical)
        {
            int across = vertical ? image.Width : image.Height, along = vertical ? image.Height : image.Width;
            List<RemovedLine> lines = new List<RemovedLine>();
            RemovedLine open = null;
            for (int i = 0; i < across; i++)
            {
                int start = -1, end = -1;
                for (int j = 0, run = 0; j < along; j++)
                {
                    Color color = vertical ? image.GetPixel(i, j) : image.GetPixel(j, i);
                    run = Image.Brightness(color) < 128 ? run + 1 : 0;
                    if (run >= Math.Max(2, along / 2) && run > end - start)
                    {
                        start = j - run + 1;
                        end = j;
                    }
                }
                if (start < 0)
                    open = null;
                else if (open != null && (vertical ? open.StartY == start && open.EndY == end : open.StartX == start && open.EndX == end))
                    open.Width++;
                else
                    lines.Add(open = vertical ? new RemovedLine { StartX = i, EndX = i, StartY = start, EndY = end, Width = 1, Vertical = true }
                        : new RemovedLine { StartX = start, EndX = end, StartY = i, EndY = i, Width = 1 });
            }
            return lines;
        }
    }

    internal class RemovedLines : IRemovedLines
    {
        readonly List<RemovedLine> items;

        public RemovedLines(List<RemovedLine> items)
        {
            this.items = items;
        }

        IEnumerator IRemovedLines.GetEnumerator() { return items.ToArray().GetEnumerator(); }
        IRemovedLine IRemovedLines.this[int Index] { get { return Com.Item(items, Index); } }
        int IRemovedLines.Count { get { return items.Count; } }
    }
}
