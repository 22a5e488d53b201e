/*
 * Wraps one classified document from the engine. It exposes the document's class, project, engine
 * and image as managed wrappers, gives access to its hidden flag, attributes and warnings, and
 * lets callers assign it to a class with SetClass. Every member forwards to pInterface, converting
 * returned COM interfaces with factory InterfaceToClass calls and incoming wrappers with
 * ClassToInterface. Dispose or the finalizer releases the COM reference once and clears
 * pInterface, after which members that use it throw NullReferenceException.
 */
#define DEBUG
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Runtime.ExceptionServices;


namespace Normenex.JalveRix.CSDK.IproPlus
{
    public class DocumentClassifierDocument : IproPlusClass, IDisposable
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IDocumentClassifierDocument pInterface;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override Object IproPlusInterface
        {
            [SecuritySafeCritical]
            get { return pInterface; }
        }
        
        [SecuritySafeCritical]
        internal DocumentClassifierDocument(Object p)
        {
            strStack = null;
            // The cast throws InvalidCastException when p lacks IDocumentClassifierDocument.
            pInterface = (IDocumentClassifierDocument)p;
            
            CDebugObjects.Debug(this);
            
        }
        
        /// <summary>
        /// Releases through a local copy, ignores release failures, then nulls the field so a
        /// repeated Dispose does nothing.
        /// </summary>
        [SecuritySafeCritical]
        private void ReleaseOnDispose()
        {
            try
            {
                IDocumentClassifierDocument pLocal;
                
                pLocal = pInterface;
                if (pLocal != null)
                {
                    Marshal.ReleaseComObject((Object)pLocal);
                }
            }
            catch {}
            pInterface = null;
        }
        
        [SecuritySafeCritical]
        private void ReleaseOnFinalize()
        {
            // Writes strStack with Debug.Write only when it was set after the constructor cleared
            // it.
            if (strStack != null)
            {
                Debug.Write(strStack);
            }
            try 
            {
                IDocumentClassifierDocument pLocal;
                
                pLocal = pInterface;
                if (pLocal != null)
                {
                    Marshal.ReleaseComObject((Object)pLocal);
                }
            }
            catch {}
            pInterface = null;
        }
        
        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                ReleaseOnDispose();
            }
            else
            {
                ReleaseOnFinalize();
            }
        }
        
        public void Dispose()
        {
            Dispose(true);
            // Prevents the finalizer from releasing again after an explicit Dispose.
            GC.SuppressFinalize(this);
        }
        
        ~DocumentClassifierDocument()
        {
            Dispose(false);
        }
        
        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine)
        {
            Engine = EngineConverter.InterfaceToClass(pInterface.Engine);
        }
        [SecuritySafeCritical]
        public void GetProject(out DocumentClassifierProject Project)
        {
            Project = DocumentClassifierProjectMarshaler.InterfaceToClass(pInterface.Project);
        }
        [SecuritySafeCritical]
        public void GetClass(out DocumentClassifierClass Class)
        {
            // Compare the result with Equals rather than by reference, since equality rests on
            // UniqueID.
            Class = DocumentClassifierClassMarshaler.InterfaceToClass(pInterface.Class);
        }
        public System.IntPtr UniqueID
        {
            [SecuritySafeCritical]
            get { return pInterface.UniqueID; }
        }
        [SecuritySafeCritical]
        [return: MarshalAs(UnmanagedType.U1)]
        public override  bool Equals( Object obj) 
        {
            // Two wrappers are equal when their engine objects report the same UniqueID. null or a
            // non-document object gives false.
            var pClass = obj as DocumentClassifierDocument;
            if (pClass == null)
            {
                return false;
            }
            System.IntPtr x = UniqueID;
            return (pClass.UniqueID) == x;
        }
        [SecuritySafeCritical]
        public override  int GetHashCode() 
        {
            // Uses the same UniqueID as Equals, so equal documents hash equal.
            return UniqueID.GetHashCode();
        }
        public bool Hidden
        {
            [return: MarshalAs(UnmanagedType.U1)]
            [SecuritySafeCritical]
            get { return pInterface.Hidden; }
            [param: MarshalAs(UnmanagedType.U1)]
            [SecuritySafeCritical]
            set { pInterface.Hidden = value; }
        }
        public DCATTRIBUTE[] Attributes
        {
            [SecuritySafeCritical]
            get { return pInterface.Attributes; }
        }
        public bool Editable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            [SecuritySafeCritical]
            get { return pInterface.Editable; }
        }
        public string[] Warnings
        {
            [SecuritySafeCritical]
            get { return pInterface.Warnings; }
        }
        [SecuritySafeCritical]
        public void GetImage(out Image Image)
        {
            Image = ImageMarshaler.InterfaceToClass(pInterface.Image);
        }
        [SecuritySafeCritical]
        public string GetAttribute([In] string Key)
        {
            return pInterface.GetAttribute(Key);
        }
        [SecuritySafeCritical]
        public void SetAttribute([In] string Key, [In] string Value)
        {
            pInterface.SetAttribute(Key, Value);
        }
        [SecuritySafeCritical]
        public int GetOriginalPath(out string Path)
        {
            // The engine's int result is returned unchanged alongside the path and is not
            // interpreted here.
            return pInterface.GetOriginalPath(out Path);
        }
        [SecuritySafeCritical]
        public void SetClass([In] DocumentClassifierClass Class)
        {
            // The class wrapper is converted back to its COM interface before the engine assigns
            // the document to it.
            pInterface.SetClass(DocumentClassifierClassClassMarshaler.ClassToInterface(Class));
        }
    }
}
