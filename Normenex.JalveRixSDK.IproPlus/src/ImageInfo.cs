/*
 * Wraps an IImageInfo, the page attributes (size, resolution, bytes per line, bits per pixel) that
 * ImageFile.Info returns and ImageFile.CreatePage takes. Unlike the other wrappers shown, it can
 * also be created directly: the public constructor instantiates the COM class itself, so a caller
 * can set the writable properties and pass the object to CreatePage. Every property reads or
 * writes the engine object directly, and BytesPerLine can only be read.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Xml.Serialization;
using System.ComponentModel;
using Normenex.JalveRix.CSDK.ArgumentTypes;
using Normenex.JalveRix.CSDK.Exceptions;

namespace Normenex.JalveRix.CSDK.IproPlus
{
    public class ImageInfo : IproPlusClass, IDisposable
    {
        /// <summary>
        /// Holds the COM interface; it is null after dispose or after a failed creation that threw.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsableAttribute(EditorBrowsableState.Never)]
        internal IImageInfo pInterface = null;
        [EditorBrowsableAttribute(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        override internal object IproPlusInterface
        {
            get
            {
                return pInterface;
            } 
        }
        
        /// <summary>
        /// Creates the object in-process (class context 1) inside an activation context that the
        /// using block disposes when the constructor ends. Success is judged by whether a non-null
        /// object came back, not by the HRESULT, which is kept only to be placed in the thrown
        /// COMException.
        /// </summary>
        public ImageInfo() //create IProPlus.ImageInfo
        {
            using (new CActivationContext())
            {
                strStack = null;
                object p;
                IImageInfo pInter;
                Guid clsid = new Guid("07EC36CE-59F0-4C54-A32B-2CA546461AF1");
                Guid iid = typeof(IImageInfo).GUID;
                int hr = (int)CActivationContext.CoCreateInstance(ref clsid, null, 1, ref iid, out p);
                // Casting a null result gives null without an exception, so the null check that
                // follows is what catches a failed creation.
                pInter = (IImageInfo)p;
                pInterface = pInter;
                if (pInter == null)
                {
                    throw new COMException("Jalverix SDK directory was not found.", hr);
                }
                CDebugObjects.Debug(this);
            }
        }

        /// <summary>
        /// ImageFile.Info uses this constructor to wrap an interface the engine already returned;
        /// it does not create a new COM object.
        /// </summary>
        internal ImageInfo(object p)
        {
            strStack = null;
            pInterface = (IImageInfo)p;
            CDebugObjects.Debug(this);
        }
        /// <summary>
        /// Releases the reference whether it was created by the public constructor or received from
        /// the engine, swallows release errors, and nulls the field.
        /// </summary>
        void DisposeManaged()
        {
            try
            {
                IImageInfo p = pInterface;
                if (p != null)
                    Marshal.ReleaseComObject(p);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// Prints strStack when it is set, then releases in the same way as DisposeManaged.
        /// </summary>
        void DisposeUnmanaged()
        {
            if (strStack != null)
                Debug.Write(strStack);
            try
            {
                IImageInfo p = pInterface;
                if (p != null)
                    Marshal.ReleaseComObject(p);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// Holds the image width (in pixels).<br />
        /// </summary>
        public int Width { get { return pInterface.Width; } set { pInterface.Width = value; } }

        /// <summary>
        /// Holds the image height (in pixels).<br />
        /// </summary>
        public int Height { get { return pInterface.Height; } set { pInterface.Height = value; } }

        /// <summary>
        /// Holds the horizontal resolution of the image.<br />
        /// </summary>
        public int DPIX { get { return pInterface.DPIX; } set { pInterface.DPIX = value; } }

        /// <summary>
        /// Holds the vertical resolution of the image.<br />
        /// </summary>
        public int DPIY { get { return pInterface.DPIY; } set { pInterface.DPIY = value; } }

        /// <summary>
        /// Holds the number of bytes per line.<br />
        /// </summary>
        public int BytesPerLine { get { return pInterface.BytesPerLine; } }

        /// <summary>
        /// Holds the number of bits on one pixel.<br />
        /// </summary>
        public int BitsPerPixel { get { return pInterface.BitsPerPixel; } set { pInterface.BitsPerPixel = value; } }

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
        /// Releases the reference and suppresses finalization, and a repeated call finds pInterface
        /// null and does nothing.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
} 
