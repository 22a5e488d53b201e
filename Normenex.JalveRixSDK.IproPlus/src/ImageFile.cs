/*
 * Wraps one engine image file, held as an IImageFile COM interface, and forwards each page
 * operation to it unchanged. These operations cover reading format, palette and info, creating,
 * inserting, updating and deleting pages, editing rectangular areas, transforming, binarizing,
 * deskewing and saving. Results that are COM interfaces come back through out parameters as newly
 * built wrappers (ImageInfo, MemoryBitmap, Engine, RemovedLines), or as null when the engine
 * returns null. Wrapper arguments are unwrapped to their pInterface before the call. Equality and
 * hashing go through the engine's UniqueID, and Dispose releases the COM reference and nulls it,
 * after which each forwarding member throws NullReferenceException.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Linq;
using Normenex.JalveRix.CSDK.ArgumentTypes;
using Normenex.JalveRix.CSDK.Exceptions;

namespace Normenex.JalveRix.CSDK.IproPlus
{
    /// <summary>
    /// Only the internal constructor exists, so instances come from other wrappers such as
    /// ImageFiles.Add, GetItem and the CreateImageFrom methods, never from user code directly.
    /// </summary>
    public class ImageFile : IproPlusClass, IDisposable
    {
        [EditorBrowsableAttribute(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IImageFile pInterface = null;
        /// <summary>
        /// Gives base-class code the same interface as a plain object; it returns null once the
        /// wrapper is disposed.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        override internal object IproPlusInterface
        {
            get
            {
                return pInterface;
            } 
        }

        /// <summary>
        /// The cast throws InvalidCastException if p does not implement IImageFile, while a null p
        /// passes through and leaves pInterface null; strStack is cleared so DisposeUnmanaged has
        /// nothing to print unless it is set later.
        /// </summary>
        internal ImageFile(object p)
        {
            strStack = null;
            pInterface = (IImageFile)p;
            CDebugObjects.Debug(this);
        }
        /// <summary>
        /// Copies the field to a local before checking and releasing it, swallows any exception
        /// from ReleaseComObject, then nulls the field, so a second Dispose finds null and releases
        /// nothing.
        /// </summary>
        void DisposeManaged()
        {
            try
            {
                IImageFile p = pInterface;
                if (p != null)
                    Marshal.ReleaseComObject(p);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// Performs the same release as DisposeManaged but first writes strStack to the debug
        /// output when it is set; it is reached only through Dispose(false).
        /// </summary>
        void DisposeUnmanaged()
        {
            if (strStack != null)
                Debug.Write(strStack);
            try
            {
                IImageFile p = pInterface;
                if (p != null)
                    Marshal.ReleaseComObject(p);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// Holds the path of the file, including the extension.<br />
        /// </summary>
        public string FileName { get { return pInterface.FileName; } }

        /// <summary>
        /// Holds the base name of a file (file name without path and extension).<br />
        /// </summary>
        public string Name { get { return pInterface.Name; } set { pInterface.Name = value; } }

        /// <summary>
        /// Holds the status of the file continuously open option (regardless of the number of image pages).<br />
        /// </summary>
        public bool AlwaysOpen { [return: MarshalAs(UnmanagedType.U1)] get { return pInterface.AlwaysOpen; } [param: MarshalAs(UnmanagedType.U1)] set { pInterface.AlwaysOpen = value; } }

        /// <summary>
        /// Holds the number of image pages of the file.<br />
        /// </summary>
        public int PageCount { get { return pInterface.PageCount; } }

        /// <summary>
        /// Returns the file format of the specified page (native format).<br />
        /// </summary>
        public IMF_FORMAT Format([Optional, In] int Page)
        {
            // Page is marked Optional with no DefaultParameterValue, so a C# caller that omits it
            // passes 0, whereas methods declaring DefaultParameterValue(-1) pass -1; what each
            // number selects is left to the engine.
            return (IMF_FORMAT)(pInterface.Format(Page));
        }

        /// <summary>
        /// Returns an ImageInfo object containing attributes and properties of the specified page (native format).<br />
        /// </summary>
        public void Info([Optional, In] int Page, out ImageInfo Info)
        {
            // Because the out parameter follows Page, a positional call must supply Page, and only
            // a named out argument lets Page default to 0; each call builds a separate ImageInfo
            // wrapper that must be disposed on its own.
            IImageInfo pp = pInterface.Info(Page);
            Info = (pp != null) ? new ImageInfo(pp) : null;
        }

        /// <summary>
        /// Returns true if the specified page is palette based (native format).<br />
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Paletted([Optional, In] int Page)
        {
            return pInterface.Paletted(Page);
        }
        
        /// <summary>
        /// Returns the palette of the specified page (native format) as SafeArrayOfMFRGBQUADS.<br />
        /// </summary>
        public object GetPalette([Optional, In] int Page)
        {
            return pInterface.GetPalette(Page);
        }
        
        /// <summary>
        /// Sets the palette of the specified page (native format) to SafeArrayOfMFRGBQUADS.<br />
        /// </summary>
        public void SetPalette([In] int Page, [In] object Palette)
        {
            pInterface.SetPalette(Page, Palette);
        }

        /// <summary>
        /// Returns the Engine object.<br />
        /// </summary>
        public void GetEngine(out Engine Engine)
        {
            IEngine pp = pInterface.Engine;
            // A new Engine wrapper is built on every call, and it is unrelated to this file's own
            // disposal.
            Engine = (pp != null) ? new Engine(pp) : null;
        }
        
        /// <summary>
        /// Saves the specified page to disk using the defined format.<br />
        /// </summary>
        public void SaveAs([In] string FileName, [In] IMF_FORMAT Format, [Optional, In, DefaultParameterValue(-1)] int Page)
        {
            // An omitted Page is sent as -1; the format argument is passed as the raw enum and is
            // not checked here.
            pInterface.SaveAs(FileName, Format, Page);
        }
        
        /// <summary>
        /// Saves the selected area on the specified page to disk using the defined format.<br />
        /// </summary>
        public void SaveArea([In] string FileName, [In] IMF_FORMAT Format, [In] int Page, [In] ref IPRORECT Rect)
        {
            // Rect is passed by reference straight through to the engine, and Page has no default,
            // so it must always be given.
            pInterface.SaveArea(FileName, Format, Page, ref Rect);
        }
        
        /// <summary>
        /// Creates a memory bitmap (IMemoryBitmap object) of the specified page of the image.<br />
        /// </summary>
        public void CreateMemoryBitmap([Optional, In] int Page, out MemoryBitmap MemoryBitmap)
        {
            IMemoryBitmap pp = pInterface.CreateMemoryBitmap(Page);
            // Returns null instead of a wrapper when the engine yields no bitmap, so callers
            // should check before use.
            MemoryBitmap = (pp != null) ? new MemoryBitmap(pp) : null;
        }
        
        /// <summary>
        /// Creates a memory bitmap (IMemoryBitmap object) of the selected area of the specified page of the image.<br />
        /// </summary>
        public void CreateMemoryBitmapArea([In] int Page, [In] ref IPRORECT Rect, out MemoryBitmap MemoryBitmap)
        {
            IMemoryBitmap pp = pInterface.CreateMemoryBitmapArea(Page, ref Rect);
            MemoryBitmap = (pp != null) ? new MemoryBitmap(pp) : null;
        }
        
        /// <summary>
        /// Creates a new page in the image from the attributes of ImageInfo.<br />
        /// </summary>
        public void CreatePage([In] ImageInfo Info, [Optional, In, DefaultParameterValue(-1)] int Page, [Optional, In, DefaultParameterValue((IMF_FORMAT)45)] IMF_FORMAT DstFormat)
        {
            // A null Info is forwarded as a null interface rather than rejected; the DstFormat
            // default is the raw enum value 45 cast to IMF_FORMAT.
            IImageInfo p = Info != null ? Info.pInterface : null;
            pInterface.CreatePage(p, Page, DstFormat);
        }
        
        /// <summary>
        /// Creates a new page in the image and populates it from the IMemoryBitmap object.<br />
        /// </summary>
        public void CreatePageFromBitmap([In] MemoryBitmap Bitmap, [Optional, In, DefaultParameterValue(-1)] int Page, [Optional, In, DefaultParameterValue((IMF_FORMAT)45)] IMF_FORMAT DstFormat)
        {
            // A disposed MemoryBitmap has a null pInterface, so it reaches the engine the same way
            // as passing null.
            IMemoryBitmap p = Bitmap != null ? Bitmap.pInterface : null;
            pInterface.CreatePageFromBitmap(p, Page, DstFormat);
        }
        
        /// <summary>
        /// Updates an image page from the IMemoryBitmap object.<br />
        /// </summary>
        public void UpdatePageFromBitmap([In] MemoryBitmap Bitmap, [Optional, In] int Page, [Optional, In, DefaultParameterValue((IMF_FORMAT)45)] IMF_FORMAT DstFormat)
        {
            IMemoryBitmap p = Bitmap != null ? Bitmap.pInterface : null;
            pInterface.UpdatePageFromBitmap(p, Page, DstFormat);
        }
        
        /// <summary>
        /// Appends a new page in the destination image and populates it from the source image.<br />
        /// </summary>
        public void AppendPage([In] ImageFile SrcImage, [Optional, In, DefaultParameterValue(-1)] int SrcPage, [Optional, In, DefaultParameterValue((IMF_FORMAT)45)] IMF_FORMAT DstFormat)
        {
            // Sends the source's own COM interface to the engine; a null or disposed SrcImage goes
            // through as null, and an omitted SrcPage is -1.
            IImageFile p = SrcImage != null ? SrcImage.pInterface : null;
            pInterface.AppendPage(p, SrcPage, DstFormat);
        }
        
        /// <summary>
        /// Inserts a new page in the destination image and populates it from the source image.<br />
        /// </summary>
        public void InsertPage([In] int Page, [In] ImageFile SrcImage, [Optional, In, DefaultParameterValue(-1)] int SrcPage, [Optional, In, DefaultParameterValue((IMF_FORMAT)45)] IMF_FORMAT DstFormat)
        {
            IImageFile p = SrcImage != null ? SrcImage.pInterface : null;
            // Page gives the insert position in this image, and SrcPage, defaulting to -1, selects
            // the page taken from SrcImage.
            pInterface.InsertPage(Page, p, SrcPage, DstFormat);
        }
        
        /// <summary>
        /// Updates an image page from the specified source image.<br />
        /// </summary>
        public void UpdatePage([In] int Page, [In] ImageFile SrcImage, [In] int SrcPage, [Optional, In, DefaultParameterValue((IMF_FORMAT)45)] IMF_FORMAT DstFormat)
        {
            IImageFile p = SrcImage != null ? SrcImage.pInterface : null;
            // Unlike AppendPage and InsertPage, SrcPage has no default here and must be passed.
            pInterface.UpdatePage(Page, p, SrcPage, DstFormat);
        }

        /// <summary>
        /// Deletes the specified page.<br />
        /// </summary>
        public void DeletePage([In] int Page)
        {
            // Per the summaries, deleted pages are only removed once Pack is called, so DeletePage
            // and Pack are meant to be used in that order.
            pInterface.DeletePage(Page);
        }
        
        /// <summary>
        /// Removes deleted pages from the image.<br />
        /// </summary>
        public void Pack()
        {
            pInterface.Pack();
        }

        /// <summary>
        /// Returns True if the specified page is totally white.<br />
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsBlank([Optional, In] int Page)
        {
            // An omitted Page here is 0, not -1.
            return pInterface.IsBlank(Page);
        }

        /// <summary>
        /// Clears the selected area on the specified page.<br />
        /// </summary>
        public void Clear([In] ref IPRORECT Rect, [Optional, In, DefaultParameterValue(-1)] int Page)
        {
            pInterface.Clear(ref Rect, Page);
        }

        /// <summary>
        /// Inverts the selected area on the specified page.<br />
        /// </summary>
        public void Invert([In] ref IPRORECT Rect, [Optional, In, DefaultParameterValue(-1)] int Page)
        {
            pInterface.Invert(ref Rect, Page);
        }

        /// <summary>
        /// Rotates the specified page.<br />
        /// </summary>
        public void Rotate([In] IMG_ROTATE Rotation, [Optional, In, DefaultParameterValue(-1)] int Page)
        {
            pInterface.Rotate(Rotation, Page);
        }

        /// <summary>
        /// Transforms the specified page (sizing and a number of bits per pixel).<br />
        /// </summary>
        public void Transform([In] int BitsPerPixel, [In] ref IPROSIZE Size, [Optional, In, DefaultParameterValue(-1)] int Page)
        {
            pInterface.Transform(BitsPerPixel, ref Size, Page);
        }

        /// <summary>
        /// Transforms the specified page (sizing palette).<br />
        /// </summary>
        public void TransformPalette([In] ref IPROSIZE Size, [Optional, In, DefaultParameterValue(-1)] int Page)
        {
            pInterface.TransformPalette(ref Size, Page);
        }

        /// <summary>
        /// Transforms the specified image page by alignment of points.<br />
        /// </summary>
        public void TransformByPoints([In] object Original, [In] object Transformed, [In] ref IPROSIZE Size, [Optional, In] int Page)
        {
            pInterface.TransformByPoints(Original, Transformed, ref Size, Page);
        }

        /// <summary>
        /// Transforms the specified page by a given 3x3 matrix.<br />
        /// </summary>
        public void TransformByMatrix([In] double M00, [In] double M01, [In] double M02, [In] double M10, [In] double M11, [In] double M12, [In] double M20, [In] double M21, [In] ref IPROSIZE Size, [Optional, In] int Page)
        {
            pInterface.TransformByMatrix(M00, M01, M02, M10, M11, M12, M20, M21, ref Size, Page);
        }
        
        /// <summary>
        /// Converts the specified page to black&amp;white.<br />
        /// </summary>
        public void Convert2BW([In] IMG_CONVERSION Conversion, [Optional, In, DefaultParameterValue(50)] int Brightness, [Optional, In, DefaultParameterValue(127)] int Threshold, [Optional, In] IMG_RESENH ResolEnh, [Optional, In, DefaultParameterValue(-1)] int Page)
        {
            // Omitted arguments give Brightness 50, Threshold 127, ResolEnh the enum's zero value
            // and Page -1.
            pInterface.Convert2BW(Conversion, Brightness, Threshold, (IMG_RESENH)ResolEnh, Page);
        }
        
        /// <summary>
        /// Detects the skew of the specified page.<br />
        /// </summary>
        public IMG_ROTATE DetectSkew(out int Slope, [Optional, In] int Page)
        {
            // The engine's result is cast to IMG_ROTATE and the slope comes back through Slope;
            // that Slope is the value Deskew takes, so a typical pair is DetectSkew(out s)
            // followed by Deskew(s).
            return (IMG_ROTATE)(pInterface.DetectSkew(out Slope, Page));
        }

        /// <summary>
        /// Deskews the specified page. Use the DetectSkew method beforehand to detect the skew angle.<br />
        /// </summary>
        public void Deskew([In] int Slope, [Optional, In] int Page)
        {
            // When Page is omitted it is 0 here, while Deskew3D defaults to -1, so mixing the two
            // without naming the page can target different pages.
            pInterface.Deskew(Slope, Page);
        }
        
        /// <summary>
        /// Deskews the specified page. Use this method as an alternative to the 2D algorithms for deskewing.<br />
        /// </summary>
        public void Deskew3D([Optional, In, DefaultParameterValue(-1)] int Page)
        {
            pInterface.Deskew3D(Page);
        }
        
        /// <summary>
        /// Despeckles the specified page.<br />
        /// </summary>
        public void Despeckle([Optional, In] int Page)
        {
            pInterface.Despeckle(Page);
        }
        
        /// <summary>
        /// Removes the lines in a specific area of the specified page.<br />
        /// </summary>
        public void RemoveLines([In] ref IPRORECT Rect, [Optional, In] int Page, out RemovedLines RemovedLines)
        {
            // As with Info, the out parameter after Page means Page can be left at 0 only when
            // RemovedLines is passed by name.
            IRemovedLines pp = pInterface.RemoveLines(ref Rect, Page);
            RemovedLines = (pp != null) ? new RemovedLines(pp) : null;
        }
        
        /// <summary>
        /// Returns the unique ID (IdentNr) of the image.<br />
        /// </summary>
        public int UniqueID { get { return pInterface.UniqueID; } }

        /// <summary>
        /// Two separate wrappers are equal when the engine reports the same UniqueID. A null or
        /// non-ImageFile argument gives false without any engine call, but a disposed wrapper on
        /// either side throws NullReferenceException.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            ImageFile other = obj as ImageFile;
            return other != null ? other.UniqueID == UniqueID : false;
        }

        /// <summary>
        /// Uses UniqueID directly so it agrees with Equals, and reads it from the engine on every
        /// call.
        /// </summary>
        public override int GetHashCode()
        {
            return UniqueID;
        }
        
        /// <summary>
        /// True to release managed resources.<br />
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            // A true argument, as passed by Dispose(), takes the managed path, and false takes the
            // path that also prints strStack.
            if (p)
                DisposeManaged();
            else
                DisposeUnmanaged();
        }

        /// <summary>
        /// Releases through the managed path and suppresses finalization, and calling it again does
        /// nothing because pInterface is already null.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
} 
