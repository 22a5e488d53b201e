/*
 * Stand-in for the OCR engine (a native COM server that these machines lack): memory bitmaps. A
 * memory bitmap holds real pixels; its data goes in and out as a byte array of 24-bit pixels
 * (blue, green, red), top line first, each line padded to whole 32-bit words (the BytesPerLine of
 * its ImageInfo). Other depths and palettes are refused.
 * Members that no job of the wrapper reaches answer E_NOTIMPL, as a COM server may.
 */
namespace StandIn.IproPlus
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using Normenex.JalveRix.CSDK.IproPlus;

    internal class MemoryBitmap : IMemoryBitmap
    {
        static int lastUniqueID;
        readonly Engine engine;
        readonly int uniqueID = System.Threading.Interlocked.Increment(ref lastUniqueID);
        internal Bitmap Pixels;
        string name = "";

        public MemoryBitmap(Engine engine, Bitmap pixels)
        {
            this.engine = engine;
            Pixels = pixels;
        }

        /// <summary>
        /// A memory bitmap that becomes a page is written to a PNG file in the temporary folder: the
        /// page's image file, beside which there is no text file.
        /// </summary>
        internal static string WorkingFile(IMemoryBitmap bitmap)
        {
            MemoryBitmap memory = bitmap as MemoryBitmap;
            if (memory == null)
                throw Com.InvalidArgument("Bitmap");
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "standin-bitmap-" + Guid.NewGuid().ToString("N") + ".png");
            memory.Pixels.Save(file, ImageFormat.Png);
            return file;
        }

        string IMemoryBitmap.Name { get { return name; } set { name = value ?? ""; } }
        IEngine IMemoryBitmap.Engine { get { return engine; } }
        void IMemoryBitmap.GetBitmap(out object Bitmap, out IImageInfo ImgInfo, out object Palette)
        {
            ImgInfo = new ImageInfo(Pixels);
            ImgInfo.BitsPerPixel = 24;
            byte[] data = new byte[ImgInfo.BytesPerLine * Pixels.Height];
            using (Bitmap copy = Pixels.Clone(new Rectangle(Point.Empty, Pixels.Size), PixelFormat.Format24bppRgb))
            {
                BitmapData bits = copy.LockBits(new Rectangle(Point.Empty, copy.Size), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                for (int y = 0; y < copy.Height; y++)
                    Marshal.Copy(bits.Scan0 + y * bits.Stride, data, y * ImgInfo.BytesPerLine, copy.Width * 3);
                copy.UnlockBits(bits);
            }
            Bitmap = data;
            Palette = null;
        }
        void IMemoryBitmap.PutBitmap(IImageInfo ImgInfo, object Bitmap, object Palette)
        {
            byte[] data = Bitmap as byte[];
            if (ImgInfo == null || ImgInfo.Width <= 0 || ImgInfo.Height <= 0 || ImgInfo.BitsPerPixel != 24)
                throw Com.InvalidArgument("ImgInfo");
            if (data == null || data.Length < ImgInfo.BytesPerLine * ImgInfo.Height)
                throw Com.InvalidArgument("Bitmap");
            if (Palette != null && !(Palette is System.Reflection.Missing))
                throw Com.InvalidArgument("Palette");
            Bitmap pixels = new Bitmap(ImgInfo.Width, ImgInfo.Height, PixelFormat.Format24bppRgb);
            BitmapData bits = pixels.LockBits(new Rectangle(Point.Empty, pixels.Size), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            for (int y = 0; y < pixels.Height; y++)
                Marshal.Copy(data, y * ImgInfo.BytesPerLine, bits.Scan0 + y * bits.Stride, pixels.Width * 3);
            pixels.UnlockBits(bits);
            if (ImgInfo.DPIX > 0 && ImgInfo.DPIY > 0)
                pixels.SetResolution(ImgInfo.DPIX, ImgInfo.DPIY);
            Pixels = pixels;
        }
        bool IMemoryBitmap.Paletted { get { return false; } }
        int IMemoryBitmap.UniqueID { get { return uniqueID; } }
    }

    internal class MemoryBitmaps : IMemoryBitmaps
    {
        readonly Engine engine;
        readonly List<MemoryBitmap> items = new List<MemoryBitmap>();

        public MemoryBitmaps(Engine engine)
        {
            this.engine = engine;
        }

        IEnumerator IMemoryBitmaps.GetEnumerator() { return items.ToArray().GetEnumerator(); }
        IMemoryBitmap IMemoryBitmaps.this[int Index] { get { return Com.Item(items, Index); } }
        int IMemoryBitmaps.Count { get { return items.Count; } }
        IEngine IMemoryBitmaps.Engine { get { return engine; } }
        IMemoryBitmap IMemoryBitmaps.Add(IImageInfo ImgInfo, object Bitmap, object Palette)
        {
            MemoryBitmap bitmap = new MemoryBitmap(engine, null);
            ((IMemoryBitmap)bitmap).PutBitmap(ImgInfo, Bitmap, Palette);
            items.Add(bitmap);
            return bitmap;
        }
        void IMemoryBitmaps.Remove(object Item)
        {
            MemoryBitmap bitmap = Item as MemoryBitmap ?? (Item is int ? (MemoryBitmap)((IMemoryBitmaps)this)[(int)Item] : null);
            if (bitmap == null || !items.Remove(bitmap))
                throw Com.InvalidArgument("Item");
        }
        void IMemoryBitmaps.RemoveAll() { items.Clear(); }
    }
}
