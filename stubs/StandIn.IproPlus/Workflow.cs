/*
 * Stand-in for the OCR engine (a native COM server that these machines lack): work flows. A work
 * flow description holds steps and objects, each a class id with named parameters; it is saved to
 * and loaded from an XML file. A document's work flow handler runs the steps it knows on the
 * document, in order: LoadImage loads the files of the FileName objects (OP_FO_FILENAME) and of
 * AddWFInput, RecognizeImage recognizes the pages, SavePages exports them through the converter
 * SP_EXP_CONVERTERNAME to SP_EXP_FILENAMEOUT (or to the outputs of AddWFOutput). A step that fails
 * or is not known adds an error info tag, raises WorkflowInfo and ends the run in WFES_FAILURE.
 * Runs are synchronous in either mode. Members that no job of the wrapper reaches answer
 * E_NOTIMPL, as a COM server may.
 */
namespace StandIn.IproPlus
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Xml.Linq;
    using Normenex.JalveRix.CSDK.IproPlus;

    internal class WFItem
    {
        static int lastID;
        internal readonly string ClassID;
        internal readonly int UniqueID = ++lastID;
        internal readonly List<WFPARAMETER> Parameters = new List<WFPARAMETER>();

        public WFItem(string classID)
        {
            ClassID = classID;
        }

        internal object this[string name]
        {
            get
            {
                int index = Parameters.FindIndex(parameter => parameter.Name == name);
                if (index < 0)
                    throw Com.InvalidArgument("Name");
                return Parameters[index].Value;
            }
            set
            {
                Parameters.RemoveAll(parameter => parameter.Name == name);
                Parameters.Add(new WFPARAMETER { Name = name, Value = value });
            }
        }

        internal XElement Store(string element)
        {
            return new XElement(element, new XAttribute("clsid", ClassID), Parameters.Select(parameter => parameter.Value is string[]
                ? new XElement("Parameter", new XAttribute("name", parameter.Name), ((string[])parameter.Value).Select(value => new XElement("Item", value)))
                : new XElement("Parameter", new XAttribute("name", parameter.Name), new XAttribute("value", parameter.Value))));
        }

        internal static T Load<T>(XElement element, T item) where T : WFItem
        {
            foreach (XElement parameter in element.Elements("Parameter"))
                item[(string)parameter.Attribute("name")] = parameter.Attribute("value") == null ? (object)parameter.Elements("Item").Select(value => value.Value).ToArray() : (string)parameter.Attribute("value");
            return item;
        }

        /// <summary>A parameter's files: one name or a list of names; none when it is not set.</summary>
        internal IEnumerable<string> Files(string name)
        {
            WFPARAMETER found = Parameters.Find(parameter => parameter.Name == name);
            return found.Value is string[] ? (string[])found.Value : found.Value is string ? new[] { (string)found.Value } : new string[0];
        }
    }

    internal class WFStep : WFItem, IWFStep
    {
        internal WFEXEC_STATE State = WFEXEC_STATE.WFES_INACTIVE;

        public WFStep(string classID) : base(classID) { }

        string IWFStep.Name { get { return WFDescInfo.StepNames[ClassID]; } }
        int IWFStep.UniqueID { get { return UniqueID; } }
        System.Runtime.InteropServices.ComTypes.IStream IWFStep.Image { get { throw Com.NotImplemented(); } }
        WFEXEC_STATE IWFStep.State { get { return State; } }
        WFPARAMETER[] IWFStep.Parameters { get { return Parameters.ToArray(); } }
        object IWFStep.this[string __unnamed000] { get { return this[__unnamed000]; } set { this[__unnamed000] = value; } }
        string IWFStep.ClassID { get { return ClassID; } }
    }

    internal class WFObject : WFItem, IWFObject
    {
        public WFObject(string classID) : base(classID) { }

        string IWFObject.Name { get { return ClassID == WFObjectCLSIDs.CLSID_FileName ? "FileName" : ClassID; } }
        int IWFObject.UniqueID { get { return UniqueID; } }
        bool IWFObject.Hidden { get { return false; } }
        WFPARAMETER[] IWFObject.Parameters { get { return Parameters.ToArray(); } }
        object IWFObject.this[string Name] { get { return this[Name]; } set { this[Name] = value; } }
        string IWFObject.ClassID { get { return ClassID; } }
    }

    internal class WFSteps : IWFSteps
    {
        readonly List<WFStep> items;

        public WFSteps(List<WFStep> items) { this.items = items; }

        IEnumerator IWFSteps.GetEnumerator() { return items.ToArray().GetEnumerator(); }
        IWFStep IWFSteps.this[int __unnamed000] { get { return Com.Item(items, __unnamed000); } }
        int IWFSteps.Count { get { return items.Count; } }
    }

    internal class WFObjects : IWFObjects
    {
        readonly List<WFObject> items;

        public WFObjects(List<WFObject> items) { this.items = items; }

        IEnumerator IWFObjects.GetEnumerator() { return items.ToArray().GetEnumerator(); }
        IWFObject IWFObjects.this[int __unnamed000] { get { return Com.Item(items, __unnamed000); } }
        int IWFObjects.Count { get { return items.Count; } }
        IWFObject IWFObjects.ItemByUniqueID(int ID)
        {
            WFObject found = items.Find(item => item.UniqueID == ID);
            if (found == null)
                throw Com.InvalidArgument("ID");
            return found;
        }
    }

    internal class WFInfoTag : IWFInfoTag
    {
        readonly string text;
        readonly int code;
        readonly WFStep step;

        public WFInfoTag(string text, int code, WFStep step)
        {
            this.text = text;
            this.code = code;
            this.step = step;
        }

        string IWFInfoTag.InfoText { get { return text; } }
        string IWFInfoTag.InfoToken { get { return step == null ? "" : step.ClassID; } }
        int IWFInfoTag.Code { get { return code; } }
        WFSEVERITY IWFInfoTag.Severity { get { return WFSEVERITY.WFS_ERROR; } }
        int IWFInfoTag.UniqueID { get { return code; } }
        IWFObject IWFInfoTag.WFObject { get { return null; } }
        IWFStep IWFInfoTag.WFStep { get { return step; } }
    }

    internal class WFInfoTags : IWFInfoTags
    {
        readonly List<WFInfoTag> items;

        public WFInfoTags(List<WFInfoTag> items) { this.items = items; }

        IEnumerator IWFInfoTags.GetEnumerator() { return items.ToArray().GetEnumerator(); }
        IWFInfoTag IWFInfoTags.this[int Index] { get { return Com.Item(items, Index); } }
        int IWFInfoTags.Count { get { return items.Count; } }
    }

    internal class WFDescInfo : IWFDescInfo
    {
        internal static readonly Dictionary<string, string> StepNames = new Dictionary<string, string>
        {
            { WFStepCLSIDs.CLSID_LoadImage, "LoadImage" },
            { WFStepCLSIDs.CLSID_RecognizeImage, "RecognizeImage" },
            { WFStepCLSIDs.CLSID_SavePages, "SavePages" },
        };
        internal readonly List<WFStep> Steps = new List<WFStep>();
        internal readonly List<WFObject> Objects = new List<WFObject>();
        internal readonly List<WFInfoTag> InfoTags = new List<WFInfoTag>();
        string friendlyName = "", fileName = "";

        internal static WFDescInfo Load(string FileName)
        {
            XElement root;
            try
            {
                root = XElement.Load(FileName);
            }
            catch (Exception error) when (error is System.IO.IOException || error is System.Xml.XmlException)
            {
                throw Com.InvalidArgument("FileName");
            }
            WFDescInfo info = new WFDescInfo() { friendlyName = (string)root.Attribute("name") ?? "", fileName = FileName };
            info.Steps.AddRange(root.Elements("Step").Select(step => WFItem.Load(step, new WFStep((string)step.Attribute("clsid")))));
            info.Objects.AddRange(root.Elements("Object").Select(item => WFItem.Load(item, new WFObject((string)item.Attribute("clsid")))));
            return info;
        }

        string IWFDescInfo.FriendlyName { get { return friendlyName; } set { friendlyName = value ?? ""; } }
        string IWFDescInfo.FileName { get { return fileName; } }
        WFORIGIN IWFDescInfo.Origin { get { return WFORIGIN.WO_USERDEFINED; } }
        int IWFDescInfo.StepCount { get { return Steps.Count; } }
        bool IWFDescInfo.PageInWF(int PageIndex) { throw Com.NotImplemented(); }
        bool IWFDescInfo.BarcodeCompatible { get { return false; } }
        void IWFDescInfo.SetMetaData(string Name, object Value) { throw Com.NotImplemented(); }
        object IWFDescInfo.GetMetaData(string Name) { throw Com.NotImplemented(); }
        object IWFDescInfo.QueryWFParam(string Name) { throw Com.NotImplemented(); }
        WFSTEP_TYPE IWFDescInfo.QueryStepInfo(int StepIndex, out bool UserInteractive, out string StepIID) { throw Com.NotImplemented(); }
        void IWFDescInfo.PrintBarcode() { throw Com.NotImplemented(); }
        void IWFDescInfo.SaveBarcode(ref string FileName) { throw Com.NotImplemented(); }
        void IWFDescInfo.QueryInfoTagsSeverity(out WFSEVERITY WFISeverity)
        {
            WFISeverity = InfoTags.Count == 0 ? WFSEVERITY.WFS_UNKNOWN : WFSEVERITY.WFS_ERROR;
        }
        bool IWFDescInfo.PageInWFByID(int UniqueID) { throw Com.NotImplemented(); }
        IWFSteps IWFDescInfo.WFSteps { get { return new WFSteps(Steps); } }
        IWFObjects IWFDescInfo.WFObjects { get { return new WFObjects(Objects); } }
        IWFInfoTags IWFDescInfo.WFInfoTags { get { return new WFInfoTags(InfoTags); } }
        string[] IWFDescInfo.AvailableWFStepCLSIDs { get { return StepNames.Keys.ToArray(); } }
        IWFStep IWFDescInfo.AddWFStep(string StepCLSID)
        {
            if (StepCLSID == null || !StepNames.ContainsKey(StepCLSID))
                throw Com.InvalidArgument("StepCLSID");
            WFStep step = new WFStep(StepCLSID);
            Steps.Add(step);
            return step;
        }
        IWFObject IWFDescInfo.AddWFObject(string ObjectCLSID)
        {
            if (ObjectCLSID != WFObjectCLSIDs.CLSID_FileName)
                throw Com.InvalidArgument("ObjectCLSID");
            WFObject item = new WFObject(ObjectCLSID);
            Objects.Add(item);
            return item;
        }
        void IWFDescInfo.Save(string FileName, string FriendlyName)
        {
            friendlyName = FriendlyName ?? "";
            new XElement("Workflow", new XAttribute("name", friendlyName), Steps.Select(step => step.Store("Step")), Objects.Select(item => item.Store("Object"))).Save(FileName);
            fileName = FileName;
        }
    }

    internal class WFProcInfo : IWFProcInfo
    {
        readonly WFHandler handler;

        public WFProcInfo(WFHandler handler) { this.handler = handler; }

        bool IWFProcInfo.PageBusy(int PageIndex) { return false; }
        bool IWFProcInfo.WFStepBusy(int StepIndex) { return false; }
        int IWFProcInfo.PageProcType(int PageIndex, out object StepType) { throw Com.NotImplemented(); }
        bool IWFProcInfo.ActiveUIStep(int StepIndex) { return false; }
        WFEXEC_STATE IWFProcInfo.WFExecState { get { return handler.State; } }
        bool IWFProcInfo.PageBusyByID(int UniqueID) { return false; }
        int IWFProcInfo.PageProcTypeByID(int UniqueID, out object StepType) { throw Com.NotImplemented(); }
        bool IWFProcInfo.IsWFStepBusyEx(string StepCLSID, string StepIID, WFSTEP_TYPE StepType) { return false; }
        int IWFProcInfo.QueryNewDocPage(int PageIndex) { throw Com.NotImplemented(); }
    }

    internal class WFHandler : ConnectionPointContainer, IWFHandler
    {
        readonly Engine engine;
        readonly Document document;
        readonly List<string> inputs = new List<string>();
        readonly List<string[]> outputs = new List<string[]>();
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        WFDescInfo info;
        internal WFEXEC_STATE State = WFEXEC_STATE.WFES_INACTIVE;

        public WFHandler(Engine engine, Document document)
        {
            this.engine = engine;
            this.document = document;
        }

        WFDescInfo Info
        {
            get
            {
                if (info == null)
                    throw new COMException("No work flow is loaded.", unchecked((int)0x80004005));
                return info;
            }
        }

        void Fire(Action<IWFHandlerEvents> raise)
        {
            foreach (IWFHandlerEvents sink in Sinks<IWFHandlerEvents>())
                raise(sink);
        }

        void SetState(WFEXEC_STATE state)
        {
            State = state;
            Fire(sink => sink.FireWorkflowStateChanged(this, state));
        }

        void Run(WFStep step)
        {
            IDocument target = document;
            if (step.ClassID == WFStepCLSIDs.CLSID_LoadImage)
                foreach (string file in Info.Objects.SelectMany(item => item.Files(WFObjectParameters.OP_FO_FILENAME)).Concat(inputs).ToList())
                    target.LoadImage(file, -1, 0);
            else if (step.ClassID == WFStepCLSIDs.CLSID_RecognizeImage)
                target.Recognize(Type.Missing);
            else if (step.ClassID == WFStepCLSIDs.CLSID_SavePages)
            {
                IEnumerable<string[]> exports = step.Files(WFStepParameters.SP_EXP_FILENAMEOUT)
                    .Select(file => new[] { file, step.Files(WFStepParameters.SP_EXP_CONVERTERNAME).FirstOrDefault() }).Concat(outputs);
                foreach (string[] export in exports.ToList())
                    target.ConvertResults(export[0], export[1] == null ? null : ((IEngine)engine).Converters[export[1]], Type.Missing);
            }
            else
                throw Com.NotImplemented();
        }

        bool IWFHandler.Running { get { return State == WFEXEC_STATE.WFES_ACTIVE; } }
        IWFDescInfo IWFHandler.WFDescInfo { get { return info; } }
        IWFProcInfo IWFHandler.WFProcInfo { get { return new WFProcInfo(this); } }
        int IWFHandler.WFHOption { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        void IWFHandler.SetTempParam(string Name, object Value, bool ForceUse) { throw Com.NotImplemented(); }
        object IWFHandler.GetTempParam(string Name) { throw Com.NotImplemented(); }
        void IWFHandler.ClearTempParams() { throw Com.NotImplemented(); }
        void IWFHandler.SetWFParam(string Name, object Value) { parameters[Name] = Value; }
        object IWFHandler.GetWFParam(string Name)
        {
            object value;
            if (!parameters.TryGetValue(Name, out value))
                throw Com.InvalidArgument("Name");
            return value;
        }
        void IWFHandler.CreateWF(int WFType, string InLinkTypeIID, string OutLinkTypeIID) { throw Com.NotImplemented(); }
        IWFDescInfo IWFHandler.FinalizeWF(bool ApplyTempParams) { throw Com.NotImplemented(); }
        IWFDescInfo IWFHandler.LoadWF(string FileName) { return info = WFDescInfo.Load(FileName); }
        void IWFHandler.SaveWF(string FileName) { ((IWFDescInfo)Info).Save(FileName, ((IWFDescInfo)Info).FriendlyName); }
        /// <summary>Runs the steps in order; the first that fails stops the run.</summary>
        IWFProcInfo IWFHandler.StartWorkflow(bool SyncMode, WFPROCMODE procMode)
        {
            WFDescInfo run = Info;
            run.InfoTags.Clear();
            Fire(sink => sink.FireWorkflowBegin(this));
            SetState(WFEXEC_STATE.WFES_ACTIVE);
            WFEXEC_STATE end = WFEXEC_STATE.WFES_INACTIVE;
            foreach (WFStep step in run.Steps)
            {
                try
                {
                    step.State = WFEXEC_STATE.WFES_ACTIVE;
                    Run(step);
                    step.State = WFEXEC_STATE.WFES_INACTIVE;
                }
                catch (Exception error)
                {
                    step.State = end = WFEXEC_STATE.WFES_FAILURE;
                    WFInfoTag tag = new WFInfoTag(error.Message, Marshal.GetHRForException(error), step);
                    run.InfoTags.Add(tag);
                    Fire(sink => sink.FireWorkflowInfo(this, WFSEVERITY.WFS_ERROR, tag));
                    break;
                }
            }
            SetState(end);
            Fire(sink => sink.FireWorkflowEnd(this));
            return new WFProcInfo(this);
        }
        void IWFHandler.StopWorkflow() { }
        void IWFHandler.PauseWorkflow(bool SyncMode) { throw Com.NotImplemented(); }
        void IWFHandler.UIStepIntervention(int StepIndex, UISTEP_IVMODE Mode) { throw Com.NotImplemented(); }
        void IWFHandler.AddPagesByState(int PageStateFlagSet, int PageStateFlagNotSet) { throw Com.NotImplemented(); }
        void IWFHandler.AddPageByIndex(int PageIndex) { throw Com.NotImplemented(); }
        void IWFHandler.AddWFInput(object InputObj, object ImgPageList)
        {
            if (!(InputObj is string))
                throw Com.InvalidArgument("InputObj");
            inputs.Add((string)InputObj);
        }
        void IWFHandler.AddWFOutput(string FileName, string ConverterName) { outputs.Add(new[] { FileName, ConverterName }); }
        bool IWFHandler.QueryStepSupport(string clsid, string IID) { return WFDescInfo.StepNames.ContainsKey(clsid); }
        void IWFHandler.RemoveAllWFObjects()
        {
            inputs.Clear();
            outputs.Clear();
        }
        IWFProgress IWFHandler.WFProgress { get { throw Com.NotImplemented(); } }
        IntPtr IWFHandler.WindowHandle { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        IWFDescInfo IWFHandler.CreateNewWF() { return info = new WFDescInfo(); }
    }
}
