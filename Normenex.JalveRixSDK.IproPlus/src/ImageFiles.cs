/*
 * Wraps the engine's collection of image files (IImageFiles) and turns its COM results into
 * ImageFile, Engine and enumerator wrappers. Items are reached by index through GetItem, counted
 * by Count, or walked with GetEnumerator. Because the class does not implement IEnumerable,
 * foreach works on it by pattern and yields items typed as object. Add, CreateImageFromBitmap and
 * CreateImageFromPage each return a new ImageFile for the engine's result, while Remove, RemoveAll
 * and the size limits forward straight to the collection. Dispose releases only the collection's
 * reference and leaves earlier ImageFile wrappers to their own Dispose.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Normenex.JalveRix.CSDK.ArgumentTypes;
using Normenex.JalveRix.CSDK.Exceptions;

namespace Normenex.JalveRix.CSDK.IproPlus
{
    /// <summary>
    /// Instances come only through the internal constructor, from a COM pointer already obtained
    /// elsewhere.
    /// </summary>
    public class ImageFiles : IproPlusClass, IDisposable
    {
        [EditorBrowsableAttribute(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IImageFiles pInterface = null;
        [EditorBrowsableAttribute(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        override internal object IproPlusInterface
        {
            get
            {
                return pInterface;
            } 
        }
        
        /// <summary>
        /// The cast throws if p is not an IImageFiles, and a null p leaves the wrapper unusable
        /// from the start.
        /// </summary>
        internal ImageFiles(object p)
        {
            strStack = null;
            pInterface = (IImageFiles)p;
            CDebugObjects.Debug(this);
        }
        /// <summary>
        /// Uses the same release-then-null pattern as ImageFile: exceptions from ReleaseComObject
        /// are swallowed, and a repeated call finds null.
        /// </summary>
        void DisposeManaged()
        {
            try
            {
                IImageFiles p = pInterface;
                if (p != null)
                    Marshal.ReleaseComObject(p);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// Only Dispose(false) reaches this, and it prints strStack first when it has been set.
        /// </summary>
        void DisposeUnmanaged()
        {
            if (strStack != null)
                Debug.Write(strStack);
            try
            {
                IImageFiles p = pInterface;
                if (p != null)
                    Marshal.ReleaseComObject(p);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// Returns the enumerator for the ImageFiles collection.<br />
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            // Each call wraps a fresh COM enumerator, so two enumerations of the same collection
            // do not share a position.
            return new ImageFileEnumerator(pInterface.GetEnumerator());
        }
        
        /// <summary>
        /// Returns the ImageFile object by index.<br />
        /// </summary>
        public void GetItem(int Index, out ImageFile ImageFile)
        {
            // Each call builds a new ImageFile around the returned interface, so repeated calls
            // for one Index give distinct wrappers that still compare equal through UniqueID;
            // Index is not range-checked here.
            IImageFile pp = pInterface[Index];
            ImageFile = (pp != null) ? new ImageFile(pp) : null;
        }
        
        /// <summary>
        /// Returns the number of the image files in the ImageFiles collection.<br />
        /// </summary>
        public int Count { get { return pInterface.Count; } }

        /// <summary>
        /// Returns the Engine object.<br />
        /// </summary>
        public void GetEngine(out Engine Engine)
        {
            IEngine pp = pInterface.Engine;
            Engine = (pp != null) ? new Engine(pp) : null;
        }

        /// <summary>
        /// Adds a single file to the end of the image file collection.<br />
        /// </summary>
        public void Add([In] string FileName, out ImageFile ImageFile)
        {
            // The engine opens FileName and returns its interface; if it returns null, the out
            // value is null rather than an empty wrapper.
            IImageFile pp = pInterface.Add(FileName);
            ImageFile = (pp != null) ? new ImageFile(pp) : null;
        }

	    /// <summary>
	    /// Remove an image from the ImageFiles collection. Item can be the index of the image or a reference to the image.<br />
	    /// </summary>
        public void Remove([In] object Item)
        {
            // An ImageFile argument is swapped for its COM interface so the engine receives the
            // image itself, while anything else, such as an index or null, is passed through
            // unchanged.
            object p;
            ImageFile pp = Item as ImageFile;
            if (pp != null)
                p = pp.pInterface; 
            else 
                p = Item;
            pInterface.Remove(p);
        }

	    /// <summary>
	    /// Remove all the images from the file list.<br />
	    /// </summary>
        public void RemoveAll()
        {
            pInterface.RemoveAll();
        }

	    /// <summary>
	    /// Creates a new image file on the disk.<br />
	    /// </summary>
        public void CreateImageFromBitmap([In] string FileName, [In] IMF_FORMAT Format, [In] MemoryBitmap Bitmap, out ImageFile NewImage)
        {
            // A null or disposed Bitmap is sent to the engine as null.
            IMemoryBitmap n = Bitmap != null ? Bitmap.pInterface : null;
            IImageFile pp = pInterface.CreateImageFromBitmap(FileName, Format, n);
            NewImage = (pp != null) ? new ImageFile(pp) : null;
        }


        /// <summary>
        /// Creates a new image file on the disk from an image page.<br />
        /// </summary>
        public void CreateImageFromPage([In] string FileName, [In] IMF_FORMAT Format, [In] ImageFile Image, [Optional, In] int Page, out ImageFile NewImage)
        {
            // Page defaults to 0 only when NewImage is passed by name, because the out parameter
            // follows it.
            IImageFile i = Image != null ? Image.pInterface : null;
            IImageFile pp = pInterface.CreateImageFromPage(FileName, Format, i, Page);
            NewImage = (pp != null) ? new ImageFile(pp) : null;
        }

        /// <summary>
        /// Sets the maximum size of images in pixels that IPRO can manage in the collection.<br />
        /// </summary>
        public IPROSIZE MaxPix { get { return pInterface.MaxPix; } set { pInterface.MaxPix = value; } }

        /// <summary>
        /// Sets the maximum size of images in inches that IPRO can manage in the collection.<br />
        /// </summary>
        public IPROSIZE MaxInch { get { return pInterface.MaxInch; } set { pInterface.MaxInch = value; } }

        /// <summary>
        /// Sets the minimum size of images in pixels that IPRO can manage in the collection.<br />
        /// </summary>
        public IPROSIZE MinPix { get { return pInterface.MinPix; } set { pInterface.MinPix = value; } }

        /// <summary>
        /// True to release managed resources.<br />
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            // A true argument takes the managed path, and false also prints strStack.
            if (p)
                DisposeManaged();
            else
                DisposeUnmanaged();
        }

        /// <summary>
        /// Calling it a second time is harmless because pInterface is already null.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
} 
