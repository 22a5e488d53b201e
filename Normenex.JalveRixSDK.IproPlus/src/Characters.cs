/*
 * Wraps the recognition results that a page hands out besides its text: the collection of
 * recognized characters (Characters, from Page.Characters) with each Character, and the collection
 * of background zones (BackgroundZones, from Page.GetBackgroundZones) with each BackgroundZone.
 * Every getter forwards to the COM interface on each read. Each GetItem call creates a new item
 * wrapper that releases its own interface reference when disposed; disposing a collection
 * releases only the collection interface. After Dispose, reads throw NullReferenceException.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    using System;
    using System.Runtime.InteropServices;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Collections;

    /// <summary>
    /// Supports access to the characters recognized on a page, an OCR zone or a table cell.
    /// </summary>
    public class Characters : IproPlusClass, System.IDisposable
    {
        /// <summary>
        /// Collection interface; null after release.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ICharacters pInterface;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            get
            {
                return pInterface;
            }
        }
        /// <summary>
        /// Casts the untyped argument, failing here with InvalidCastException if it is not an
        /// ICharacters.
        /// </summary>
        internal Characters(object p)
        {
            strStack = null;
            pInterface = (ICharacters)p;
            Normenex.JalveRix.CSDK.IproPlus.CDebugObjects.Debug(this);
        }
        private void DisposeInterface()
        {
            try
            {
                ICharacters pore;
                pore = pInterface;
                if (pore != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pore);
            }
            catch
            {
            }
            pInterface = null;
        }
        private void FinalizeInterface()
        {
            if (strStack != null)
                System.Diagnostics.Debug.Write(strStack);
            try
            {
                ICharacters pore;
                pore = pInterface;
                if (pore != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pore);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// Enumerates the Character objects of this collection; a new wrapper per element.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return ((System.Collections.IEnumerator)(new CharacterEnumerator(pInterface.GetEnumerator())));
        }
        /// <summary>
        /// Index goes straight to the COM indexer; a null result yields a null out value.
        /// </summary>
        public void GetItem(int Index, out Normenex.JalveRix.CSDK.IproPlus.Character Character)
        {
            Normenex.JalveRix.CSDK.IproPlus.Character poer;
            Normenex.JalveRix.CSDK.IproPlus.ICharacter p;
            p = pInterface[Index];
            if (p != null)
                poer = new Normenex.JalveRix.CSDK.IproPlus.Character((object)p);
            else
                poer = null;
            Character = poer;
        }
        public int Count
        {
            get
            {
                return pInterface.Count;
            }
        }
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            if (p)
                DisposeInterface();
            else
                FinalizeInterface();
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        ~Characters()
        {
            Dispose(false);
        }
    }

    /// <summary>
    /// Supports access to one recognized character: its code, confidence and rectangle.
    /// </summary>
    public class Character : IproPlusClass, System.IDisposable
    {
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ICharacter pInterface;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            get
            {
                return pInterface;
            }
        }
        internal Character(object p)
        {
            strStack = null;
            pInterface = (ICharacter)p;
            Normenex.JalveRix.CSDK.IproPlus.CDebugObjects.Debug(this);
        }
        private void DisposeInterface()
        {
            try
            {
                ICharacter pore;
                pore = pInterface;
                if (pore != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pore);
            }
            catch
            {
            }
            pInterface = null;
        }
        private void FinalizeInterface()
        {
            if (strStack != null)
                System.Diagnostics.Debug.Write(strStack);
            try
            {
                ICharacter pore;
                pore = pInterface;
                if (pore != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pore);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// The recognized character as a UTF-16 code unit.
        /// </summary>
        public ushort Code
        {
            get
            {
                return pInterface.Code;
            }
        }
        /// <summary>
        /// The engine's confidence value for the character, 0 (sure) to 100.
        /// </summary>
        public int Confidence
        {
            get
            {
                return pInterface.Confidence;
            }
        }
        /// <summary>
        /// The character's rectangle on the image, in pixels.
        /// </summary>
        public IPRORECT Rect
        {
            get
            {
                return pInterface.Rect;
            }
        }
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            if (p)
                DisposeInterface();
            else
                FinalizeInterface();
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        ~Character()
        {
            Dispose(false);
        }
    }

    /// <summary>
    /// Supports access to the background zones found on a page.
    /// </summary>
    public class BackgroundZones : IproPlusClass, System.IDisposable
    {
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IBackgroundZones pInterface;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            get
            {
                return pInterface;
            }
        }
        internal BackgroundZones(object p)
        {
            strStack = null;
            pInterface = (IBackgroundZones)p;
            Normenex.JalveRix.CSDK.IproPlus.CDebugObjects.Debug(this);
        }
        private void DisposeInterface()
        {
            try
            {
                IBackgroundZones pore;
                pore = pInterface;
                if (pore != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pore);
            }
            catch
            {
            }
            pInterface = null;
        }
        private void FinalizeInterface()
        {
            if (strStack != null)
                System.Diagnostics.Debug.Write(strStack);
            try
            {
                IBackgroundZones pore;
                pore = pInterface;
                if (pore != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pore);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// Enumerates the BackgroundZone objects of this collection; a new wrapper per element.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return ((System.Collections.IEnumerator)(new BackgroundZoneEnumerator(pInterface.GetEnumerator())));
        }
        /// <summary>
        /// Index goes straight to the COM indexer; a null result yields a null out value.
        /// </summary>
        public void GetItem(int Index, out Normenex.JalveRix.CSDK.IproPlus.BackgroundZone BackgroundZone)
        {
            Normenex.JalveRix.CSDK.IproPlus.BackgroundZone poer;
            Normenex.JalveRix.CSDK.IproPlus.IBackgroundZone p;
            p = pInterface[Index];
            if (p != null)
                poer = new Normenex.JalveRix.CSDK.IproPlus.BackgroundZone((object)p);
            else
                poer = null;
            BackgroundZone = poer;
        }
        public int Count
        {
            get
            {
                return pInterface.Count;
            }
        }
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            if (p)
                DisposeInterface();
            else
                FinalizeInterface();
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        ~BackgroundZones()
        {
            Dispose(false);
        }
    }

    /// <summary>
    /// Supports access to one background zone: its rectangle and colour.
    /// </summary>
    public class BackgroundZone : IproPlusClass, System.IDisposable
    {
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IBackgroundZone pInterface;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            get
            {
                return pInterface;
            }
        }
        internal BackgroundZone(object p)
        {
            strStack = null;
            pInterface = (IBackgroundZone)p;
            Normenex.JalveRix.CSDK.IproPlus.CDebugObjects.Debug(this);
        }
        private void DisposeInterface()
        {
            try
            {
                IBackgroundZone pore;
                pore = pInterface;
                if (pore != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pore);
            }
            catch
            {
            }
            pInterface = null;
        }
        private void FinalizeInterface()
        {
            if (strStack != null)
                System.Diagnostics.Debug.Write(strStack);
            try
            {
                IBackgroundZone pore;
                pore = pInterface;
                if (pore != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pore);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// The zone's rectangle on the image, in pixels.
        /// </summary>
        public IPRORECT Rect
        {
            get
            {
                return pInterface.Rect;
            }
        }
        /// <summary>
        /// The zone's colour as an RGB value.
        /// </summary>
        public uint Color
        {
            get
            {
                return pInterface.Color;
            }
        }
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            if (p)
                DisposeInterface();
            else
                FinalizeInterface();
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        ~BackgroundZone()
        {
            Dispose(false);
        }
    }
}
