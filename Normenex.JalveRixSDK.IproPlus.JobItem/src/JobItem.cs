/*
 * Defines the COM contract for one job step and an abstract base that holds the step's XML
 * settings, engine and document. A client hands in settings with SetXML, then calls Run with an
 * engine and a document. The base stores both and hands control to the derived class's
 * parameterless Run. Derived classes supply Run, Ping, GetResult and the five events, and CleanUp
 * disposes the engine and document and clears both fields.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using System.Security;

namespace Normenex.JalveRix.CSDK.IproPlus
{
    /// <summary>
    /// ComImport with a fixed GUID ties this type to the existing COM interface, and the dual kind
    /// lets both late-bound and vtable callers use it.
    /// </summary>
    [Guid("4F1A6009-7E77-44F7-A848-DFE01AD38E04")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IOCRJobItem
    {
        void SetXML([MarshalAs(UnmanagedType.IDispatch), In] object XMLNode);
        void GetResult(out int Error, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] out int[] HRESULTs, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] out string[,] Errors, [MarshalAs(UnmanagedType.BStr)] out string ResponseFile);
        Document Document
        {
            // The named custom marshaler converts between the COM pointer and the managed Document
            // as the value crosses the interop boundary.
            [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Normenex.JalveRix.CSDK.IproPlus.DocumentMarshaler, Normenex.JalveRixSDK.IproPlus.Marshaler, Version=20.30.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")]
            get;
        }
        void Run([MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Normenex.JalveRix.CSDK.IproPlus.EngineMarshaler, Normenex.JalveRixSDK.IproPlus.Marshaler, Version=20.30.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42"), In] Engine Engine, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Normenex.JalveRix.CSDK.IproPlus.DocumentMarshaler, Normenex.JalveRixSDK.IproPlus.Marshaler, Version=20.30.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42"), In] Document Document);
        void Ping([MarshalAs(UnmanagedType.VariantBool), In] bool KickIdle, [In] int TimeOutMilSec);
        void CleanUp();
    }

    /// <summary>
    /// Exposing no class interface leaves only the implemented interfaces visible to COM, and the
    /// events below are raised to COM sinks through IOCRJobItemEvents, matched by name.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IOCRJobItemEvents))]
    public abstract class JobItem : IOCRJobItem
    {
        [SecuritySafeCritical]
        public delegate void DoneDelegate();
        [SecuritySafeCritical]
        public delegate void NewObjectDelegate();
        [SecuritySafeCritical]
        public delegate void ProgressDelegate();
        [SecuritySafeCritical]
        public delegate void NeedResultDelegate(string JobItemID, out string Result);
        [SecuritySafeCritical]
        public delegate void NeedParentDelegate(string JobItemID, out string ParentJobItemID);
        public abstract event DoneDelegate Done;
        public abstract event NewObjectDelegate NewObject;
        public abstract event ProgressDelegate Progress;
        public abstract event NeedResultDelegate NeedResult;
        public abstract event NeedParentDelegate NeedParent;
        public abstract void GetResult(out int Error, out int[] HRESULTs, out string[,] Errors, out string ResponseFile);
        private Document document;
        private Engine engine;
        private XElement xelement;


        [SecuritySafeCritical]
        public void SetXML(object XMLNode) {
            // The node is read through late binding, so any object with an xml property works, and
            // a missing property throws at runtime. XElement.Parse throws if the string is not a
            // single well-formed element.
            string strxml = ((dynamic)XMLNode).xml;
            xelement = XElement.Parse(strxml);
        }
        public virtual Document Document
        {
            [SecuritySafeCritical]
            get
            {
                return document;
            }
            [SecuritySafeCritical]
            set
            {
                // Replacing the document disposes the one held before, so a caller must not keep
                // using the old instance.
                if (document != null)
                {
                    document.Dispose();
                }
                document = value;
            }
        }
        public Engine Engine
        {
            [SecuritySafeCritical]
            get
            {
                return engine;
            }
        }
        public XElement XElement
        {
            [SecuritySafeCritical]
            get {
                return xelement;
            }
            [SecuritySafeCritical]
            set {
                xelement = value;
            }
        }
        public abstract void Run();
        [SecuritySafeCritical]
        public void Run(Engine Engine, Document Document) {
            this.engine = Engine;
            // The fields are assigned directly rather than through the Document setter, so a
            // document held from an earlier run is not disposed here.
            this.document = Document;
            this.Run();
        }
        public abstract void Ping(bool KickIdle, int TimeOutMilSec);
        [SecuritySafeCritical]
        public virtual void CleanUp() {
            if (this.engine != null)
            {
                this.engine.Dispose();
            }
            this.engine = null;
            if (this.document != null)
            {
                this.document.Dispose();
            } 
            this.document = null;
        }
        [SecuritySafeCritical]
        public void WriteResult(XDocument document, string filename) {
            // XDocument.Save creates the file or overwrites an existing one at that path.
            document.Save(filename);
        }
    }
    /// <summary>
    /// COM clients implement this IUnknown-based sink to receive the job item's events.
    /// </summary>
    [Guid("EC0D2F3B-8A19-4261-99EB-BD1EAC81C6BD")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOCRJobItemEvents
    {
        void Done();
        void NewObject();
        void Progress();
        void NeedResult([MarshalAs(UnmanagedType.BStr), In] string JobItemID, [MarshalAs(UnmanagedType.BStr)] out string Result);
        void NeedParent([MarshalAs(UnmanagedType.BStr), In] string JobItemID, [MarshalAs(UnmanagedType.BStr)] out string ParentJobItemID);
    }
}
