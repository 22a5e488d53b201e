/*
 * Wraps an IImage interface handed over from elsewhere in the library, since the only constructor
 * is internal and takes the raw object. Almost every member forwards its arguments to the
 * interface and returns the result. Calls that yield engine objects wrap them in new Engine,
 * Document, ImageInfo or MemoryBitmap instances, and pass null through when the engine returns
 * none. Copy and Merge unwrap a second Image so two wrapped images can be combined. Dispose
 * releases the interface, after which any forwarding call meets a null field.
 */
namespace Normenex.JalveRix.CSDK.IproPlus {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    using System.Runtime.InteropServices.ComTypes;

    using Normenex.JalveRix.CSDK.IproPlusCLib;

    public class Image : IproPlusClass, IDisposable
    {
        /// <summary>
        /// The wrapped interface; Copy and Merge also read it from the source Image, and release
        /// sets it to null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IImage pInterface;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            get
            {
                return this.pInterface;
            }
        }
        /// <summary>
        /// Casts the object to IImage, so an object without that interface throws
        /// InvalidCastException and a null leaves the field null.
        /// </summary>
        internal Image(object p)
        {
            strStack = null;
            this.pInterface = (IImage)p;
            CDebugObjects.Debug(this);
        }
        /// <summary>
        /// Release errors are discarded and the field is cleared, so a repeated call finds null and
        /// skips the release.
        /// </summary>
        private void ReleaseInterface()
        {
            try
            {
                IImage pInterface = this.pInterface;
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
        /// Adds the debug write of strStack before the same release; Dispose(false) takes this
        /// path.
        /// </summary>
        private void FinalReleaseInterface()
        {
            if (strStack != null)
            {
                Debug.Write(strStack);
            }
            try
            {
                IImage pInterface = this.pInterface;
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
        /// When Image is omitted, C# callers get the default set by the attribute; the info is
        /// wrapped in a new ImageInfo, or null is passed out if the engine returns none.
        /// </summary>
        public void ImageInfo(
            [In, Optional, DefaultParameterValue((IMAGEINDEX) 2)] IMAGEINDEX Image,
            [Out] out ImageInfo ImageInfo
        )
        {
            ImageInfo result = null;
            IImageInfo native = this.pInterface.ImageInfo(Image);
            if (native != null)
            {
                result = new ImageInfo((object)native);
            }
            ImageInfo = result;
        }
        /// <summary>
        /// Paletted and Palette take the same optional index; the palette comes back as a plain
        /// object with no conversion here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Paletted(
            [In, Optional, DefaultParameterValue((IMAGEINDEX) 2)] IMAGEINDEX Image
        )
        {
            return this.pInterface.Paletted(Image);
        }
        public object Palette(
            [In, Optional, DefaultParameterValue((IMAGEINDEX) 2)] IMAGEINDEX Image
        )
        {
            return this.pInterface.Palette(Image);
        }
        /// <summary>
        /// Builds a new Engine through its internal constructor, so the result has its own cookie,
        /// count and sink, separate from any Engine created earlier, and events subscribed on it
        /// are counted only there.
        /// </summary>
        public void GetEngine(
            [Out] out Engine Engine
        )
        {
            Engine result = null;
            IEngine native = this.pInterface.Engine;
            if (native != null)
            {
                result = new Engine((object)native);
            }
            Engine = result;
        }
        public void GetDocument(
            [Out] out Document Document
        )
        {
            Document result = null;
            IDocument native = this.pInterface.Document;
            if (native != null)
            {
                result = new Document(native);
            }
            Document = result;
        }
        /// <summary>
        /// Write-only: the value goes straight to the interface, and there is no getter.
        /// </summary>
        public IPROSIZE Resolution
        {
            set
            {
                this.pInterface.Resolution = value;
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool MatchFileFormat(
            [In] IMF_FORMAT ImgFileFormat
        )
        {
            return this.pInterface.MatchFileFormat(ImgFileFormat);
        }
        /// <summary>
        /// Rect is passed by reference; the returned bitmap is wrapped, or null is passed out.
        /// </summary>
        public void GetToMemory(
            [In] IMAGEINDEX Image,
            [In] ref IPRORECT Rect,
            [Out] out MemoryBitmap MemoryBitmap
        )
        {
            MemoryBitmap result = null;
            IMemoryBitmap native = this.pInterface.GetToMemory(Image, ref Rect);
            if (native != null)
            {
                result = new MemoryBitmap(native);
            }
            MemoryBitmap = result;
        }
        /// <summary>
        /// Returns the engine's result for Point taken from SrcImage's index to DstImage's; Point
        /// is passed by reference.
        /// </summary>
        public IPROPOINT TransformCoordinates(
            [In] IMAGEINDEX SrcImage,
            [In] ref IPROPOINT Point,
            [In] IMAGEINDEX DstImage
        )
        {
            return this.pInterface.TransformCoordinates(SrcImage, ref Point, DstImage);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsBlank()
        {
            return this.pInterface.IsBlank();
        }
        /// <summary>
        /// The rotation is the return value, and the slope comes back through the out parameter in
        /// the same call.
        /// </summary>
        public IMG_ROTATE DetectSkew(
            [Out] out int Slope
        )
        {
            return this.pInterface.DetectSkew(out Slope);
        }
        public void Deskew(
            [In] int Slope
        )
        {
            this.pInterface.Deskew(Slope);
        }
        public void Despeckle()
        {
            this.pInterface.Despeckle();
        }
        public void Invert(
            [In] ref IPRORECT Rect
        )
        {
            this.pInterface.Invert(ref Rect);
        }
        public void Rotate(
            [In] IMG_ROTATE Rotation
        )
        {
            this.pInterface.Rotate(Rotation);
        }
        /// <summary>
        /// Omitted optional arguments take the defaults set by their attributes: Brightness 50,
        /// Threshold 127 and ResolEnh 0.
        /// </summary>
        public void Convert2BW(
            [In] IMG_CONVERSION Conversion,
            [In, Optional, DefaultParameterValue(50)] int Brightness,
            [In, Optional, DefaultParameterValue(127)] int Threshold,
            [In, Optional, DefaultParameterValue((IMG_RESENH) 0)] IMG_RESENH ResolEnh
        )
        {
            this.pInterface.Convert2BW(Conversion, Brightness, Threshold, ResolEnh);
        }
        /// <summary>
        /// Unlike Invert, the rectangles here are passed by value; DC is forwarded as a raw handle
        /// with no checking.
        /// </summary>
        public void Render(
            [In] IntPtr DC,
            [In] IPRORECT SourceRect,
            [In] IPRORECT DestRect,
            [In, Optional, DefaultParameterValue((IMAGEINDEX) 2)] IMAGEINDEX Image
        )
        {
            this.pInterface.Render(DC, SourceRect, DestRect, Image);
        }
        /// <summary>
        /// Wraps its bitmap as GetToMemory does. RenderToMemoryByParams adds stretch, line-order,
        /// RGB-order and Strict options and wraps its result identically.
        /// </summary>
        public void RenderToMemory(
            [In] IPRORECT SourceRect,
            [In] IPROSIZE DestSize,
            [In, Optional, DefaultParameterValue((IMAGEINDEX) 2)] IMAGEINDEX Image,
            [Out] out MemoryBitmap MemoryBitmap
        )
        {
            MemoryBitmap result = null;
            IMemoryBitmap native = this.pInterface.RenderToMemory(SourceRect, DestSize, Image);
            if (native != null)
            {
                result = new MemoryBitmap(native);
            }
            MemoryBitmap = result;
        }
        /// <summary>
        /// Both values come back through out parameters; the method itself returns nothing.
        /// </summary>
        public void GetOrigin(
            [Out] out string Source,
            [Out] out int PageNamber
        )
        {
            this.pInterface.GetOrigin(out Source, out PageNamber);
        }
        public void DespeckleByMethod(
            [In] ref IPRORECT Rect,
            [In] DESPECKLE_METHOD Method,
            [In] int Level
        )
        {
            this.pInterface.DespeckleByMethod(ref Rect, Method, Level);
        }
        /// <summary>
        /// The ROI array and diameter bounds go to the engine unchanged, and its array of
        /// rectangles is returned; that array has the element type RemovePunchHoles accepts.
        /// </summary>
        public IPRORECT[] DetectPunchHoles(
            [In] IPRORECT[] ROIs,
            [In] int MinDiameter,
            [In] int MaxDiameter
        )
        {
            return this.pInterface.DetectPunchHoles(ROIs, MinDiameter, MaxDiameter);
        }
        public void RemovePunchHoles(
            [In] IPRORECT[] Holes
        )
        {
            this.pInterface.RemovePunchHoles(Holes);
        }
        public void RemoveBorders(
            [In] int MaxWidth
        )
        {
            this.pInterface.RemoveBorders(MaxWidth);
        }
        /// <summary>
        /// The margins and Flags are plain ints passed without checks.
        /// </summary>
        public void AutoCrop(
            [In] int LeftRightMargin,
            [In] int TopBottomMargin,
            [In] int Flags
        )
        {
            this.pInterface.AutoCrop(LeftRightMargin, TopBottomMargin, Flags);
        }
        public void Erode(
            [In] ERO_DIL_TYPE Type
        )
        {
            this.pInterface.Erode(Type);
        }
        public void Dilate(
            [In] ERO_DIL_TYPE Type
        )
        {
            this.pInterface.Dilate(Type);
        }
        /// <summary>
        /// BitsPerPixel and Flags are forwarded without validation.
        /// </summary>
        public void Convert(
            [In] int BitsPerPixel,
            [In] int Flags
        )
        {
            this.pInterface.Convert(BitsPerPixel, Flags);
        }
        public void Fill(
            [In] ref IPRORECT Rect,
            [In] uint Color,
            [In] FILLAREA_FLAGS Flags
        )
        {
            this.pInterface.Fill(ref Rect, Color, Flags);
        }
        public void RenderToMemoryByParams(
            [In] IPRORECT SourceRect,
            [In] IPROSIZE DestSize,
            [In] IMAGEINDEX Image,
            [In] IMG_STRETCHMODE StretchMode,
            [In] IMG_LINEORDER LineOrder,
            [In] IMG_RGBORDER RGBOrder,
            [In, MarshalAs(UnmanagedType.U1)] bool Strict,
            [Out] out MemoryBitmap MemoryBitmap
        )
        {
            MemoryBitmap result = null;
            IMemoryBitmap native = this.pInterface.RenderToMemoryByParams(SourceRect, DestSize, Image, StretchMode, LineOrder, RGBOrder, Strict);
            if (native != null)
            {
                result = new MemoryBitmap(native);
            }
            MemoryBitmap = result;
        }
        /// <summary>
        /// Passes the source's raw interface rather than the wrapper. A null ImageSource sends null
        /// to the engine, and a disposed source sends its cleared field the same way.
        /// </summary>
        public void Copy(
            [In] ref IPRORECT RectTarget,
            [In] Image ImageSource,
            [In] ref IPRORECT RectSource
        )
        {
            IImage pInterface;
            if (ImageSource != null)
            {
                pInterface = ImageSource.pInterface;
            }
            else
            {
                pInterface = null;
            }
            this.pInterface.Copy(ref RectTarget, pInterface, ref RectSource);
        }
        /// <summary>
        /// Same unwrapping as Copy, with Color passed along with the rectangles.
        /// </summary>
        public void Merge(
            [In] ref IPRORECT RectTarget,
            [In] Image ImageSource,
            [In] ref IPRORECT RectSource,
            [In] uint Color
        )
        {
            IImage pInterface;
            if (ImageSource != null)
            {
                pInterface = ImageSource.pInterface;
            }
            else
            {
                pInterface = null;
            }
            this.pInterface.Merge(ref RectTarget, pInterface, ref RectSource, Color);
        }
        /// <summary>
        /// true releases the interface; false also writes strStack first.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            if (p)
            {
                this.ReleaseInterface();
                return;
            }
            this.FinalReleaseInterface();
        }
        /// <summary>
        /// Suppresses finalization once the interface has been released.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
