/*
 * Models one designer job item as a workflow activity whose real output is an XML description
 * rather than run-time behaviour. InputXMLContainer builds the XML, Comments can add explanatory
 * comments before it, and InputXMLText joins both into text; Load reads back only the output path.
 * Each item has a braced GUID identifier and may store the identifier of the item it depends on,
 * which UpdateDependency sets together with the designer's ModelTreeManager. After a run,
 * SetErrors fills the start error, the run-time errors and the output XML text, and CleanErrors
 * resets them. Both push the new values into the designer model item when one is found.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign
{
    using Normenex.JalveRix.CSDK.IproPlus;
    using System;
    using System.Activities;
    using System.Activities.Presentation.Model;
    using System.Activities.Presentation.PropertyEditing;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml.Linq;
    using System.Xml.XPath;

    public class JobItem : CodeActivity, IJobItem
    {
        /// <summary>
        /// A new GUID in braces, created once per instance. Load never sets it, so an item rebuilt
        /// from XML gets a fresh identifier.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected string identifier = string.Format("{{{0}}}", Guid.NewGuid().ToString());
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected string clsid = "";
        /// <summary>
        /// GetCompatibleCLSIDs hands out this list itself, so callers share this instance's list
        /// and can change it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected List<string> clsids = new List<string>();
        /// <summary>
        /// Identifier of the item this one waits for. Empty means the item starts at once, and the
        /// dependency attribute is then left out of the XML.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string dependency = "";
        /// <summary>
        /// The constructor copies these defaults into VerboseXMLInput and VerboseXMLOutput, so
        /// changing them later affects only items created afterwards.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static bool VerboseInput = false;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static bool VerboseOutput = false;
        /// <summary>
        /// Remembered from UpdateDependency. CleanErrors and SetErrors use it to find this item's
        /// model item, and while it is null they update only the fields.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected ModelTreeManager modeltreemanager = null;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public List<RuntimeError> runtimeerrors = new List<RuntimeError>();
        /// <summary>
        /// Output XML text of the last run, set by SetErrors and cleared by CleanErrors; the
        /// OutputXML property only reports whether it is empty.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string outputxml = null;

        /// <summary>
        /// Returns a numbered placeholder and advances the counter: index 0 yields "$inputfile0$"
        /// and leaves 1 behind. A null index yields "$inputfile$" and stays null, because null + 1
        /// is null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static string ParameterInputFile(ref int? index)
        {
            var result = String.Format("$inputfile{0}$", index);
            index = index + 1;
            return result;
        }

        /// <summary>
        /// Same counting scheme as ParameterInputFile, with an output-file placeholder.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static string ParameterOutputFile(ref int? index)
        {
            var result = String.Format("$outputfile{0}$", index);
            index = index + 1;
            return result;
        }

        /// <summary>
        /// Same counting scheme. InputXMLContainer uses it for the OutputXML value whenever its
        /// xmlfileindex counter is not null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static string ParameterXMLFile(ref int? index)
        {
            var result = String.Format("$xmlfile{0}$", index);
            index = index + 1;
            return result;
        }

        public string Identifier
        {
            get { return this.identifier; }
        }

        public JobItem()
            : base()
        {
            this.StartError = new ExecutionError();
            this.VerboseXMLInput = JobItem.VerboseInput;
            this.VerboseXMLOutput = JobItem.VerboseOutput;
            this.XMLOutputRequired = true;
        }

        /// <summary>
        /// A single item searches only itself: it returns this when the ids match and null
        /// otherwise.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public JobItem FindJobItem(string id)
        {
            if (this.Identifier == id)
                return this;
            return null;
        }

        /// <summary>
        /// Leaf form of a path check. It reports whether this item is the path's end, and returns
        /// true only when this item's runtime type equals jobitemtype exactly; a derived type does
        /// not count.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsJobItemTypeOnPath(JobItem jobitemonpathend, Type jobitemtype, out bool pathendfound)
        {
            pathendfound = jobitemonpathend == this;
            return this.GetType() == jobitemtype;
        }

        public string Clsid
        {
            get { return this.clsid; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public List<string> GetCompatibleCLSIDs()
        {
            return this.clsids;
        }

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string Dependency
        {
            get { return this.dependency; }
        }

        /// <summary>
        /// Records the manager for later model updates and the predecessor's id. It returns this
        /// item's own identifier, which a caller can use as the dependency of a following item.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string UpdateDependency(string id, ModelTreeManager manager)
        {
            this.modeltreemanager = manager;
            this.dependency = id;
            return this.identifier;
        }

        [DisplayName("Name")]
        public string DisplayName
        {
            get { return base.DisplayName; }
            set { base.DisplayName = value; }
        }

        /// <summary>
        /// The constructor sets this to true, and only derived types can change it.
        /// </summary>
        [Browsable(false)]
        public bool XMLOutputRequired { get; protected set; }

        [DisplayName("Output XML File")]
        [Category("Result")]
        [Description("Enter file name for XML output")]
        [ToolTipText("Enter file name for XML output")]
        [FileBrowserEditor(FileBrowserEditorMode.Save, "XML files (*.xml)|*.xml|All files (*.*)|*.*")]
        [Editor(typeof(FileNamePropertyValueEditor), typeof(DialogPropertyValueEditor))]
        public string XMLOutput { get; set; }

        [DisplayName("Commented Output XML File")]
        [Category("Result")]
        public bool VerboseXMLOutput { get; set; }

        [DisplayName("Commented XML Snippet")]
        [Category("Input")]
        public bool VerboseXMLInput { get; set; }

        /// <summary>
        /// Sealed and empty, so running the activity in a workflow does nothing and derived items
        /// cannot add run-time work.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected sealed override void Execute(CodeActivityContext context)
		{
		}

        /// <summary>
        /// The property grid shows a fixed "(XML content)" label and the setter discards edits; the
        /// real text comes from InputXMLText.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [Editor(typeof(IndirectTextPropertyValueEditor), typeof(DialogPropertyValueEditor))]
        [Description("It is the XML description of the JobItem")]
        [DisplayName("Generated XML Snippet")]
        [Category("Input")]
        public string InputXML
        {
            get
            {
                return "(XML content)";
            }
            set
            {
            }
        }

        /// <summary>
        /// Builds the description with all three counters null, so InputXMLContainer writes the
        /// expanded XMLOutput path instead of placeholders. When VerboseXMLInput is on, the
        /// comments from Comments are put in front as text. A null container gives an empty string.
        /// </summary>
        public virtual string InputXMLText
        {
            get
            {
                int? inputfileindex = null;
                int? outputfileindex = null;
                int? xmlfileindex = null;

                string ret = "";
                XContainer inputXMLcontainer = this.InputXMLContainer(
                    ref inputfileindex, ref outputfileindex, ref xmlfileindex);

                if (inputXMLcontainer == null)
                    return ret;

                if (this.VerboseXMLInput)
                {
                    List<XComment> comments = this.Comments();
                    if (comments != null)
                    {
                        foreach (XComment comment in comments)
                        {
                            ret += comment.ToString();
                        }
                    }
                }
                ret += inputXMLcontainer.ToString();
                return ret;
            }
        }

        /// <summary>
        /// Builds a JobItem element with clsid, id and an optional dependency attribute. An
        /// OutputXML child is added only when XMLOutput is set. Its value is a $xmlfileN$
        /// placeholder when xmlfileindex is not null, otherwise XMLOutput with environment
        /// variables expanded, e.g. "%TEMP%\r.xml" becomes the full temp path. The other two
        /// counters are left untouched here.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual XContainer InputXMLContainer(ref int? inputfileindex, ref int? outputfileindex, ref int? xmlfileindex)
        {
            XElement jobitemnode = new XElement("JobItem");
            // Add class factory ID
            jobitemnode.Add(new XAttribute("clsid", this.clsid));
            // Add identifier
            jobitemnode.Add(new XAttribute("id", this.identifier));
            // Add dependency information (optional)
            if (!string.IsNullOrEmpty(this.dependency))
                jobitemnode.Add(new XAttribute("dependency", this.dependency));

            if (!string.IsNullOrEmpty(this.XMLOutput))
            {
                if (this.VerboseXMLInput)
                {
                    jobitemnode.Add(new XComment(
                      "Definition of the response XML."));
                }
                XElement resultnode = new XElement("OutputXML");
                resultnode.Add(new XAttribute("type", "string"));
                if (xmlfileindex != null)
                    resultnode.Add(new XAttribute("value", ParameterXMLFile(ref xmlfileindex)));
                else
                    resultnode.Add(new XAttribute("value", Environment.ExpandEnvironmentVariables(this.XMLOutput)));
                // The bool is written into the attribute as "true" or "false".
                resultnode.Add(new XAttribute("verbose", this.VerboseXMLOutput));

                jobitemnode.Add(resultnode);
            }
            else
            {
                if (this.VerboseXMLInput)
                {
                    jobitemnode.Add(new XComment(
                      "This job item will NOT generate response XML!"));
                }
            }
            return jobitemnode;
        }

        /// <summary>
        /// Returns null, not an empty list, when VerboseXMLInput is off; InputXMLText checks for
        /// that.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual List<XComment> Comments()
        {
            List<XComment> comments = null;
            if (this.VerboseXMLInput)
            {
                comments = new List<XComment>();
                comments.Add(new XComment(String.Format(
                  "clsid: identifies \"{0}\" job item type.", this.GetType().Name)));
                comments.Add(new XComment(
                  "id: the runtime identifier of this job item instance."));
                if (!string.IsNullOrEmpty(this.dependency))
                {
                    comments.Add(new XComment(String.Format(
                      "dependency: this job item will be started when the job item having id=\"{0}\" finished.", this.dependency)));
                }
                else
                {
                    comments.Add(new XComment(
                      "This job item will be started immediately."));
                }
            }
            return comments;
        }

        /// <summary>
        /// Restores only XMLOutput. It takes the first value attribute of any OutputXML element
        /// below node, or null when there is none, so a saved placeholder comes back exactly as
        /// written.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void Load(XElement node)
        {
            XAttribute resultnode = ((System.Collections.IEnumerable)node.XPathEvaluate(".//OutputXML/@value")).Cast<XAttribute>().FirstOrDefault();
            this.XMLOutput = resultnode != null ? resultnode.Value : null;
        }

        [Editor(typeof(ExecutionErrorPropertyValueEditor), typeof(PropertyValueEditor))]
        [DisplayName("Start Error")]
        [Category("Result")]
        [Description("It is the start error occured at the last execution.")]
        public ExecutionError StartError { get; set; }

        [DisplayName("Run-time Errors")]
        [Category("Result")]
        [Description("It is the collection of the run-time errors occured at the last execution.")]
        [ReadOnlyCollection]
        [Editor(typeof(ErrorListCollectionPropertyValueEditor), typeof(DialogPropertyValueEditor))]
        public List<RuntimeError> RuntimeErrors
        {
            get { return this.runtimeerrors; }
            set { this.runtimeerrors = value; }
        }

        /// <summary>
        /// Shows "(XML content)" when output text exists and "(none)" otherwise. The setter ignores
        /// values; the text itself is in OutputXMLText.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [Editor(typeof(IndirectTextPropertyValueEditor), typeof(DialogPropertyValueEditor))]
        [Description("It is the content of the output XML generated at the last execution.")]
        [DisplayName("Content of Output XML File")]
        [Category("Result")]
        public string OutputXML
        {
            get
            {
                if (!string.IsNullOrEmpty(this.outputxml))
                {
                    return "(XML content)";
                }
                return "(none)";
            }
            set
            {
            }
        }

        public string OutputXMLText
        {
            get
            {
                return this.outputxml;
            }
        }

        /// <summary>
        /// Resets the fields first and only then copies them into the model item, so the designer
        /// sees the empty state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void CleanErrors()
        {
            this.StartError = new ExecutionError();
            this.runtimeerrors = new List<RuntimeError>();
            this.outputxml = null;

            ModelItem modelItem = null;
            if (this.modeltreemanager != null)
            {
                modelItem = modeltreemanager.GetModelItem(this, false);
            }
            if (modelItem != null)
            {
                modelItem.Properties["StartError"].SetValue(this.StartError);
                modelItem.Properties["RuntimeErrors"].SetValue(this.RuntimeErrors);
                modelItem.Properties["OutputXML"].SetValue(this.OutputXML);
            }
        }

        /// <summary>
        /// Fills the start error from error, adds one RuntimeError for each entry of errors, and
        /// takes the output text from xmlfile. Each message is the engine text followed, in
        /// parentheses, by the module id or else the code in hex. With no engine, error 255 gives "
        /// (FF)".
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetErrors(Engine engine, int error, int[] errors, string[][] errordescriptions, string xmlfile)
        {
            string moduleguid = "";
            string errormessage = "";
            if (engine != null)
                errormessage = engine.GetErrorInfo(error, out moduleguid);
            this.StartError = new ExecutionError()
            {
                ErrorString = String.Format("{0} ({1})", errormessage.Trim(), string.IsNullOrEmpty(moduleguid) ? error.ToString("X") : moduleguid.Trim()),
                Error = error
            };
            this.runtimeerrors = new List<RuntimeError>();
            if (errors != null)
            {
                for (int i = 0; i < errors.Count(); i++)
                {
                    string where = null;
                    string what = null;
                    string with = null;
                    // When entry i of errordescriptions is present, positions 0, 1 and 2 are read
                    // as what, where and with. A given what replaces the engine message but still
                    // gets the code suffix.
                    if (errordescriptions != null && errordescriptions[i] != null)
                    {
                        what = errordescriptions[i][0];
                        where = errordescriptions[i][1];
                        with = errordescriptions[i][2];
                    }
                    // Reset for each entry so one error's module id cannot carry over into the
                    // next.
                    moduleguid = "";
                    errormessage = "";
                    if (engine != null)
                        errormessage = engine.GetErrorInfo(errors[i], out moduleguid);

                    what = string.Format("{0} ({1})",
                      string.IsNullOrEmpty(what) ? errormessage.Trim() : what,
                      string.IsNullOrEmpty(moduleguid) ? errors[i].ToString("X") : moduleguid.Trim());


                    this.runtimeerrors.Add(new RuntimeError()
                    {
                        What = what,
                        Where = where,
                        With = with,
                        Error = errors[i]
                    });
                }
            }
            // A missing or unreadable file is swallowed. outputxml then keeps whatever value it
            // had before, because only CleanErrors clears it.
            if (!string.IsNullOrEmpty(xmlfile))
            {
                XDocument xmldocument = null;
                try
                {
                    xmldocument = XDocument.Load(xmlfile);
                }
                catch
                {
                }
                if (xmldocument != null)
                {
                    // Re-serialised through a StringWriter, so the stored text is the formatted
                    // document rather than the raw file content.
                    StringBuilder sb = new StringBuilder();
                    using (TextWriter writer = new StringWriter(sb))
                    {
                        xmldocument.Save(writer);
                    }
                    this.outputxml = sb.ToString();
                }
            }

            // Same model update as in CleanErrors, done after all fields are set.
            ModelItem modelItem = null;
            if (this.modeltreemanager != null)
            {
                modelItem = modeltreemanager.GetModelItem(this, false);
            }
            if (modelItem != null)
            {
                modelItem.Properties["StartError"].SetValue(this.StartError);
                modelItem.Properties["RuntimeErrors"].SetValue(this.RuntimeErrors);
                modelItem.Properties["OutputXML"].SetValue(this.OutputXML);
            }
        }
    }
}
