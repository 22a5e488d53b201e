/*
 * Turns an OCR workflow description into one or more designer job items, checks them, and writes
 * them back out. Load(string) walks a saved workflow's steps through the engine's wrapper objects,
 * maps each step to a WORKFLOWTYPE flag and copies step parameters into Parameters, starting a new
 * item when a second export step appears. Load(XElement) and InputXMLContainer read and write the
 * same Type, Inputs, Output, Converter, Settings and Parameters elements, so an element name
 * changed in one must be changed in the other. Once UpdateDependency has attached the designer,
 * the Type and Converter setters refresh the property inspector. CacheMetadata validates the item
 * against its step flags and against whether a UserInterface item lies on its path, and Upgrade
 * rewrites older XAML type and namespace names in place.
 */
using Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.XPath;

namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
        [Designer(typeof(DynamicJobItemDesigner))]
        [TypeDescriptionProvider(typeof(WorkflowTypeDescriptionProvider))]
        public class Workflow : JobItem,
        IWorkflowBase
    {
        /// <summary>
        /// Backing field for Type, a bitwise combination of step flags; Load(string) and
        /// CacheMetadata test single steps with masks such as (type &amp; flag) == flag.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WORKFLOWTYPE type;

        /// <summary>
        /// Stays false until UpdateDependency finds a parent Job, so setting Type during
        /// construction or Load(XElement) doesn't refresh the property inspector before a designer
        /// exists.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool updateparameters = false;

        /// <summary>
        /// Backing field for Converter; the constructor sets it to an empty string, while
        /// Load(XElement) resets it to null before reading the XML.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string converter;

        /// <summary>
        /// Same role as updateparameters, but for the Converter setter; UpdateDependency turns it
        /// on only when Properties is not null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool updateproperies = false;

        /// <summary>
        /// Recomputed on every CacheMetadata call; when true, the export and input checks are
        /// skipped and the proofread check passes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool userinterface = false;

        /// <summary>
        /// Taken from the parent Job in UpdateDependency; while it is null, UpdateDependency keeps
        /// trying to attach on each call.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal System.Activities.Presentation.WorkflowDesigner workflowdesigner = null;

        /// <summary>
        /// Set together with workflowdesigner in UpdateDependency and exposed read-only through
        /// ParentJob.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Job parentjob = null;
        /// <summary>
        /// Sets up a usable default item: the class ids, fresh Settings, Parameters and Properties
        /// objects so editors and InputXMLContainer find them non-null, an empty converter, and no
        /// XML output. The Converter setter does not refresh the inspector here, because
        /// updateproperies is still false.
        /// </summary>
        public Workflow()
        {
            this.clsid = "{14ABDDC9-0DF7-4D1C-9687-0AE5F2AD1C3D}";
            this.clsids.Add("{EA3FFD22-C089-411F-B5DD-8829E2B48C47}");

            this.Settings = new Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK.Settings();
            this.Parameters = new Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK.Parameters();
            this.Properties = new Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK.Properties();
            this.Converter = "";
            this.XMLOutputRequired = false;
        }
        /// <summary>
        /// Imports a saved workflow file through the engine and returns the job items it describes,
        /// always at least one. Steps fill the current item until a second export step appears;
        /// that step and the steps after it go into a new item. For example, steps load, recognize,
        /// export, export give two items: LOADIMG|RECOGNIZE|EXPORTDOC and EXPORTDOC. It throws on
        /// an unknown step, an unknown converter, several different output names, or a repeated
        /// step within one item.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static Workflow[] Load(string filename)
        {
            List<Workflow> jobitems = new List<Workflow>();
            Workflow wkf = new Workflow();
            jobitems.Add(wkf);

            Documents documents = null;
            Document doc = null;
            WFHandler wfhandler = null;
            WFDescInfo wfinfo = null;
            WFSteps steps = null;
            WFObjects objects = null;

            // Each engine wrapper is disposed in a using block as soon as the next object in the
            // chain has been taken from it. Only wfinfo stays open while its steps and objects are
            // enumerated.
            CSDK.CSDK.Engine.GetDocuments(out documents);
            using (documents)
            {
                documents.Add(out doc);
            }
            using (doc)
            {
                doc.GetWFHandler(out wfhandler);
            }
            using (wfhandler)
            {
                wfhandler.LoadWF(filename, out wfinfo);
            }

            using (wfinfo)
            {
                wfinfo.GetWFSteps(out steps);
                using (steps)
                {
                    foreach (WFStep step in steps)
                    {
                        // Each step is disposed after its type and parameters have been read,
                        // including when an exception leaves the loop.
                        using (step)
                        {
                            WFPARAMETER[] parameters = step.Parameters;

                            WORKFLOWTYPE type = WORKFLOWTYPE.CWFF_UNKNOWN;

                            string classid = step.ClassID;
                            // Both load-image step kinds read input names from the workflow's
                            // objects rather than from the step's parameters. Each FileName object
                            // whose name parameter is non-empty adds one FilePages entry to the
                            // current item, and Inputs is created on first use.
                            if (classid == WFStepCLSIDs.CLSID_LoadImage || classid == WFStepCLSIDs.CLSID_LoadCameraImage)
                            {
                                wfinfo.GetWFObjects(out objects);
                                using (objects)
                                {
                                    foreach (WFObject obj in objects)
                                    {
                                        using (obj)
                                        {
                                            if (obj.ClassID == WFObjectCLSIDs.CLSID_FileName)
                                            {
                                                foreach (WFPARAMETER param in obj.Parameters)
                                                {
                                                    if (param.Name == WFObjectParameters.OP_FO_FILENAME)
                                                    {
                                                        // An empty file name adds nothing, and break stops
                                                        // scanning that object's parameters.
                                                        if (string.IsNullOrEmpty((String)param.Value)) break;
                                                        if (wkf.Inputs == null)
                                                            wkf.Inputs = new List<FilePages>();
                                                        wkf.Inputs.Add(new FilePages() { Name = (String)param.Value });
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                type = WORKFLOWTYPE.CWFF_LOADIMG;
                            }
                            else if (classid == WFStepCLSIDs.CLSID_RecognizeImage)
                            {
                                type = WORKFLOWTYPE.CWFF_RECOGNIZE;
                            }
                            else if (classid == WFStepCLSIDs.CLSID_ZoneImage)
                            {
                                type = WORKFLOWTYPE.CWFF_ZONEIMG;
                            }
                            else if (classid == WFStepCLSIDs.CLSID_MarkText)
                            {
                                type = WORKFLOWTYPE.CWFF_MARKTEXT;
                            }
                            else if (classid == WFStepCLSIDs.CLSID_ProofReadPage)
                            {
                                type = WORKFLOWTYPE.CWFF_PROOFREAD;
                            }
                            else if (classid == WFStepCLSIDs.CLSID_ClassifyPage)
                            {
                                type = WORKFLOWTYPE.CWFF_CLASSIFY;
                            }
                            else if (classid == WFStepCLSIDs.CLSID_SavePages)
                            {
                                type = WORKFLOWTYPE.CWFF_EXPORTDOC;

                                // If the current item already has the export flag, a new item is
                                // started here, before the duplicate check below, so a second
                                // export step begins a new job item instead of throwing.
                                if (type == (wkf.Type & type))
                                {
                                    wkf = new Workflow();
                                    jobitems.Add(wkf);
                                }

                                // The step may list several output names only if all of them equal
                                // the first one; that single name becomes the item's Output. A
                                // null or empty list leaves Output unset.
                                foreach (WFPARAMETER param in parameters)
                                {
                                    if (param.Name == WFStepParameters.SP_EXP_FILENAMEOUT)
                                    {
                                        String[] outfile = (String[])param.Value;
                                        if (outfile == null || outfile.Length == 0) break;
                                        if (outfile.Length > 1)
                                        {
                                            foreach (String file in outfile)
                                            {
                                                if (file != outfile[0])
                                                {
                                                    throw new Exception(String.Format("Multiple output files are not allowed."
                                                        , step.Name));
                                                }
                                            }
                                        }
                                        wkf.Output = outfile[0];
                                        break;
                                    }
                                }
                                // The converter name must appear in the configured Converters list
                                // from application settings; otherwise the import stops with an
                                // exception.
                                foreach (WFPARAMETER param in parameters)
                                {
                                    if (param.Name == WFStepParameters.SP_EXP_CONVERTERNAME)
                                    {
                                        String converter = (String)param.Value;
                                        if (Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.Properties.Settings.Default.Converters.Contains(converter))
                                        {
                                            wkf.Converter = converter;
                                            break;
                                        }
                                        else throw new Exception(String.Format("Unknown converter:\"{0}\"."
                                            , converter));
                                    }
                                }
                            }
                            else
                            {
                                throw new Exception(String.Format("Unknown step type:\"{0}\"."
                                    , step.Name));
                            }

                            // Each flag may appear only once per item. With Type already
                            // LOADIMG|RECOGNIZE, a second recognize step gives (RECOGNIZE & Type)
                            // == RECOGNIZE and throws.
                            if ((type & wkf.Type) == type) throw new Exception(String.Format("Multiple instances of \"{0}\" step are not allowed."
                                , type.ToString()));
                            wkf.Type |= type;

                            // Copies step parameters into the Parameters object by reflection.
                            // ParameterMap turns the engine parameter name into a property name,
                            // and parameters with no mapping or no matching property are skipped.
                            // The target type comes from ParameterTypes when it is declared there;
                            // otherwise it comes from the runtime value, and null values are then
                            // skipped.
                            foreach (WFPARAMETER param in parameters)
                            {
                                if (Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK.Parameters.ParameterMap.ContainsKey(param.Name))
                                {
                                    PropertyInfo p = wkf.Parameters.Parameter.GetType().GetProperty(Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK.Parameters.ParameterMap[param.Name]);
                                    if (p != null)
                                    {
                                        Type type2 = null;
                                        bool restype = false;
                                        Object value2 = param.Value;
                                        if (Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK.Parameters.ParameterTypes.ContainsKey(Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK.Parameters.ParameterMap[param.Name]))
                                        {
                                            type2 = Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK.Parameters.ParameterTypes[Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK.Parameters.ParameterMap[param.Name]];
                                            restype = true;
                                        }
                                        else
                                        {
                                            if (value2 == null) continue;
                                            type2 = value2.GetType();
                                        }
                                        // A null value with a declared type becomes that type's
                                        // default instance. An int is turned into the enum member
                                        // with that number when the target is an enum.
                                        if (value2 == null) value2 = Activator.CreateInstance(type2);
                                        else
                                            if (value2.GetType() == typeof(int))
                                        {
                                            if (type2.IsEnum) value2 = Enum.ToObject(type2, value2);
                                        }
                                        else
                                                if (value2.GetType().IsArray)
                                        {
                                            // Arrays are kept only when the declared type is
                                            // generic: they are copied item by item into a new
                                            // list of that type, converting each item to the
                                            // list's enum type if it has one. All other array
                                            // values are skipped.
                                            if (restype && type2.IsGenericType)
                                            {
                                                IList list = (IList)Activator.CreateInstance(type2);
                                                foreach (var item in (Array)value2)
                                                {
                                                    if (type2.GenericTypeArguments[0].IsEnum) list.Add(Enum.ToObject(type2.GenericTypeArguments[0], item));
                                                    else list.Add(item);
                                                }
                                                value2 = list;
                                            }
                                            else continue;
                                        }
                                        else
                                                    if (value2.GetType() == typeof(string))
                                        {
                                            // Strings for properties named in EncryptedString are
                                            // encrypted with PasswordConverter before they are
                                            // stored, so Parameters never holds them as plain
                                            // text.
                                            if (Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK.Parameters.EncryptedString.Contains(p.Name)) value2 = PasswordConverter.Encrypt((String)value2);
                                        }
                                        p.SetValue(wkf.Parameters.Parameter, value2);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return jobitems.ToArray();
        }
        /// <summary>
        /// The input files and the optional pages for each file. It stays null until it is set or
        /// loaded, and both CacheMetadata and InputXMLContainer handle null.
        /// </summary>
        [Editor(typeof(CollectionPropertyValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Category("Input")]
        [DisplayName("File Names")]
        [System.ComponentModel.Description("Edit input file names.")]
        public List<FilePages> Inputs
        {
            get;
            set;
        }

        /// <summary>
        /// Changing the step flags refreshes the property inspector once UpdateDependency has set
        /// updateparameters.
        /// </summary>
        [Category("Input")]
        [Description("Specify workflow type.")]
        [Editor(typeof(FlagPropertyValueEditor<WORKFLOWTYPE>)
            , typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public WORKFLOWTYPE Type
        {
            get { return this.type; }
            set
            {
                this.type = value;
                if (updateparameters) Job.UpdatePropertyInspector(modeltreemanager, workflowdesigner, this);
            }
        }

        /// <summary>
        /// ReadOnly stops the Settings object itself from being replaced in the grid; its members
        /// are edited through the expandable view. The same holds for Parameters and Properties.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(true)]
        [Category("Input")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DisplayName("OCR Engine's Settings")]
        [System.ComponentModel.Description("Modify OCR settings.")]
        public Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK.Settings Settings
        {
            get;
            set;
        }

        [Browsable(true)]
        [ReadOnly(true)]
        [Category("Input")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DisplayName("Workflow's Parameters")]
        [System.ComponentModel.Description("Modify workflow's parameters")]
        public Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK.Parameters Parameters
        {
            get;
            set;
        }

        /// <summary>
        /// Changing the converter refreshes the property inspector once UpdateDependency has set
        /// updateproperies.
        /// </summary>
        [Editor(typeof(ConverterNamePropertyValueEditor)
            , typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [Category("Input")]
        [System.ComponentModel.Description("Select a converter for output")]
        public virtual string Converter
        {
            get { return this.converter; }
            set
            {
                this.converter = value;
                if (updateproperies) Job.UpdatePropertyInspector(modeltreemanager, workflowdesigner, this);
            }
        }

        [Browsable(true)]
        [ReadOnly(true)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Category("Input")]
        [DisplayName("Converters' Properties")]
        [System.ComponentModel.Description("Modify converters' properties")]
        public Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK.Properties Properties
        {
            get;
            set;
        }
        /// <summary>
        /// Output path for the export step. Environment variables in it are expanded when it is
        /// written to the job input, unless an output file index is in use.
        /// </summary>
        [Editor(typeof(FileNamePropertyValueEditor)
            , typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [FileBrowserEditor(FileBrowserEditorMode.Save, "All files (*.*)|*.*"), ToolTipText("Enter file name for workflow output")]
        [Category("Input")]
        [System.ComponentModel.Description("Edit output file name.")]
        public string Output
        {
            get;
            set;
        }
        /// <summary>
        /// Builds the validation errors from the Type flags. userinterface is computed first
        /// because several rules depend on it; the active flag is not used. With a UserInterface
        /// item on the path, a missing converter, output or input file is not reported, and a
        /// proofread step needs such an item.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void CacheMetadata(System.Activities.CodeActivityMetadata metadata)
        {
            bool active = false;
            userinterface = ((Job)metadata.Environment.Root).IsJobItemTypeOnPath(this, typeof(UserInterface), out active);

            base.CacheMetadata(metadata);

            if (Type == 0) metadata.AddValidationError("Type is required.");

            if ((Type & WORKFLOWTYPE.CWFF_EXPORTDOC) == WORKFLOWTYPE.CWFF_EXPORTDOC && !userinterface)
            {
                if (String.IsNullOrEmpty(Converter)) metadata.AddValidationError("Converter is required.");
                if (String.IsNullOrEmpty(Output)) metadata.AddValidationError("Output is required.");
            }
            if ((Type & WORKFLOWTYPE.CWFF_LOADIMG) == WORKFLOWTYPE.CWFF_LOADIMG)
            {
                // Looks up the PDF password validity flag by reflection. If Parameters.Parameter
                // has no such property, no error is reported.
                PropertyInfo property = Parameters.Parameter.GetType().GetProperty("SP_LDI_PDFPASSWORD_VALID");
                if (property != null && ((bool)property.GetValue(Parameters.Parameter)) == false)
                    metadata.AddValidationError("PDF password needs to be reset.");
                if (!userinterface)
                {
                    if (Inputs == null || Inputs.Count == 0) metadata.AddValidationError("Input files are required.");
                    else
                    {
                        // At least one entry must be non-null with a non-empty name. A list
                        // holding only empty names still fails, even though its Count is not zero.
                        bool valid = false;
                        foreach (FilePages input in Inputs)
                        {
                            if (input != null && !String.IsNullOrEmpty(input.Name)) valid = true;
                        }
                        if (!valid) metadata.AddValidationError("File names are required.");
                    }
                }
            }
            if ((Type & WORKFLOWTYPE.CWFF_PROOFREAD) != 0 && !userinterface)
            {
                metadata.AddValidationError("Preceeding UserInterface job item is required.");
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Job ParentJob { get { return this.parentjob; } }
        /// <summary>
        /// The first time a manager whose root is a Job is passed in, this attaches the item: it
        /// caches the Job and its designer, registers type description providers for the Properties
        /// and Parameters objects, turns on the setter refresh flags and refreshes the inspector.
        /// The workflowdesigner check keeps the providers from being registered again after that.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string UpdateDependency(string id, System.Activities.Presentation.Model.ModelTreeManager manager)
        {
            string path = base.UpdateDependency(id, manager);

            if (workflowdesigner == null && manager != null)
            {
                Job job = manager.Root.GetCurrentValue() as Job;
                if (job != null)
                {
                    parentjob = job;
                    workflowdesigner = job.workflowdesigner;

                    if (this.Properties != null)
                    {
                        updateproperies = true;
                        System.ComponentModel.TypeDescriptor.AddProvider(new PropertiesObjectTypeDescriptionProvider(this), this.Properties);
                    }
                    if (this.Parameters != null)
                    {
                        updateparameters = true;
                        System.ComponentModel.TypeDescriptor.AddProvider(new ParametersObjectTypeDescriptionProvider(this), this.Parameters);
                    }
                    Job.UpdatePropertyInspector(modeltreemanager, workflowdesigner, this);
                }
            }
            return path;
        }
        /// <summary>
        /// Builds the job input XML on top of the base container. Because every element and comment
        /// is added with AddFirst, the part added last ends up first. The final order is Type,
        /// Inputs, Parameters, Settings, Output, Converter, then the base content. Each explanatory
        /// comment is added after its element, which places it just above that element.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override XContainer InputXMLContainer(ref Int32? inputfileindex, ref Int32? outputfileindex, ref Int32? xmlfileindex)
        {
            XContainer container = base.InputXMLContainer(ref inputfileindex, ref outputfileindex, ref xmlfileindex);

            if (!String.IsNullOrEmpty(this.Converter))
            {
                XElement xelem1 = new XElement("Converter");
                xelem1.Add(new XAttribute("value", this.Converter));
                Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK.Properties properties = this.Properties;
                if (properties != null)
                {
                    // Properties, Settings and Parameters are each locked while their XML is
                    // produced, so concurrent access that uses the same lock cannot change them
                    // halfway through.
                    lock (properties)
                    {
                        XElement xelem2 = properties.GetXML(VerboseXMLInput, this.Converter);
                        if (xelem2 != null)
                        {
                            xelem1.Add(xelem2);
                            if (VerboseXMLInput)
                            {
                                // These four comments are added in reverse order because of
                                // AddFirst, so in the output they read "Definition…", "Each
                                // property…", "Default values…", "For details…".
                                xelem1.AddFirst(new XComment("For details see the CSDK documentation."));
                                xelem1.AddFirst(new XComment("Default values are not transmitted."));
                                xelem1.AddFirst(new XComment("Each property is defined with \"propertyname\", \"type\" and \"value\"."));
                                xelem1.AddFirst(new XComment("Definition of the Converter's properties."));
                            }
                        }
                    }
                }
                container.AddFirst(xelem1);

                if (VerboseXMLInput) container.AddFirst(new XComment("Definition of the converter used to generate output."));
            }
            if (!String.IsNullOrEmpty(this.Output))
            {
                XElement outputelement = new XElement("Output");
                outputelement.Add(new XAttribute("type", "string"));
                // With an output file index, the value comes from ParameterOutputFile, which
                // receives the index by ref. Without one, environment variables are expanded, so a
                // path such as %TEMP%\out.pdf becomes the real temp folder path.
                if (outputfileindex != null) outputelement.Add(new XAttribute("value", ParameterOutputFile(ref outputfileindex)));
                else outputelement.Add(new XAttribute("value", Environment.ExpandEnvironmentVariables(this.Output)));
                container.AddFirst(outputelement);
                if (VerboseXMLInput) container.AddFirst(new XComment("Definition of the output file."));

            }
            Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK.Settings settings = this.Settings;
            if (settings != null)
            {
                lock (settings)
                {
                    XElement xelem3 = settings.GetXML(VerboseXMLInput, null);
                    if (xelem3 != null)
                    {
                        container.AddFirst(xelem3);
                        if (VerboseXMLInput)
                        {
                            container.AddFirst(new XComment("For details see the CSDK documentation."));
                            container.AddFirst(new XComment("Each setting is defined with \"settingname\", \"type\" and \"value\"."));
                            container.AddFirst(new XComment("Definition of the Document's settings."));
                        }
                    }
                }
            }
            Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK.Parameters parameters = this.Parameters;
            if (parameters != null)
            {
                lock (parameters)
                {
                    XElement xelem4 = parameters.GetXML(VerboseXMLInput, null);
                    if (xelem4 != null)
                    {
                        container.AddFirst(xelem4);
                        if (VerboseXMLInput)
                        {
                            container.AddFirst(new XComment("For available parameters see Normenex.JalveRix.CSDK.IproPlus.WFStepParameters class."));
                            container.AddFirst(new XComment("Default values are not transmitted."));
                            container.AddFirst(new XComment("Each parameter is defined with \"parametername\", \"type\" and \"value\"."));
                            container.AddFirst(new XComment("Definition of the Workflow's parameters."));
                        }
                    }
                }
            }
            // Entries that are null or have an empty name are skipped. An Inputs element is still
            // written if every entry is skipped, as long as the list is not empty.
            if (Inputs != null && Inputs.Count != 0)
            {
                XElement inputselement = new XElement("Inputs");
                inputselement.Add(new XAttribute("type", "array"));
                foreach (FilePages input in Inputs)
                {
                    if (input != null && !String.IsNullOrEmpty(input.Name))
                    {
                        XElement inputelement = new XElement("Input");
                        inputelement.Add(new XAttribute("type", "string"));
                        if (inputfileindex != null) inputelement.Add(new XAttribute("value", ParameterInputFile(ref inputfileindex)));
                        else inputelement.Add(new XAttribute("value", Environment.ExpandEnvironmentVariables(input.Name)));

                        if (input.Pages != null && input.Pages.Count != 0)
                        {
                            XElement pageselement = new XElement("Pages");
                            pageselement.Add(new XAttribute("type", "array"));
                            // Each page number is written as its own Page element with an integer
                            // type, nested inside the input's Pages array.
                            foreach (uint page in input.Pages)
                            {
                                XElement pageelement = new XElement("Page");
                                pageelement.Add(new XAttribute("type", "integer"));
                                pageelement.Add(new XAttribute("value", page));

                                pageselement.Add(pageelement);
                            }
                            inputelement.Add(pageselement);
                        }
                        inputselement.Add(inputelement);
                    }
                }
                container.AddFirst(inputselement);
                if (VerboseXMLInput)
                {
                    container.AddFirst(new XComment("Input files are always passed in an array."));
                    container.AddFirst(new XComment("Definition of the input files."));
                }

            }
            XElement element = new XElement("Type");
            element.Add(new XAttribute("type", "integer"));
            // The flag names from Type.ToString() are joined with pipes after IWFT_WFS_DIRECT.
            // When ToString lists several names, "CWFF_LOADIMG, CWFF_RECOGNIZE" becomes
            // "IWFT_WFS_DIRECT|CWFF_LOADIMG| CWFF_RECOGNIZE", and Load(XElement) reverses this.
            element.Add(new XAttribute("value", "IWFT_WFS_DIRECT|" + Type.ToString().Replace(',', '|')));
            container.AddFirst(element);
            if (VerboseXMLInput)
            {
                container.AddFirst(new XComment("Definition of the steps in the workflow."));
            }
            return container;
        }
        /// <summary>
        /// Returns null when VerboseXMLInput is off; otherwise it returns the base comments
        /// followed by this item's own comments.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override List<XComment> Comments()
        {
            List<XComment> xcomments = null;

            if (VerboseXMLInput)
            {
                xcomments = base.Comments();
                AppendComments(xcomments);
            }
            return xcomments;
        }
        /// <summary>
        /// base.GetType() returns the runtime type, so a derived item gets its own class name in
        /// the comment. Derived classes can override this to add their own lines.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void AppendComments(List<XComment> list)
        {
            list.Add(new XComment(String.Format("\"{0}\" job item executes a standard JalveRix workflow."
                , base.GetType().Name)));
            list.Add(new XComment("The number of the available steps is limited."));
        }
        /// <summary>
        /// Rebuilds the item from job XML. It first resets every value to empty or default, so
        /// nothing from an earlier state survives an element that is missing. It then reads the
        /// converter, output, settings, parameters, inputs and type. XPath searches the whole
        /// subtree, and only the first Converter, Output and Type values are used.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Load(XElement node)
        {
            base.Load(node);

            Settings = new Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK.Settings();
            Parameters = new Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK.Parameters();
            this.Properties = new Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK.Properties();

            this.Converter = null;
            this.Output = null;
            Inputs = new List<FilePages>();

            Type = WORKFLOWTYPE.CWFF_UNKNOWN;

            XAttribute attribute = ((IEnumerable)node.XPathEvaluate(".//Converter/@value")).Cast<XAttribute>().FirstOrDefault();
            if (attribute != null)
            {
                bool valid = false;
                // The converter name is matched without regard to case against ConverterListAll,
                // and the list's own spelling is stored: a value "abc" matching an entry "ABC"
                // stores "ABC". An unknown name throws before Properties reads anything.
                foreach (string converter in Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK.Properties.ConverterListAll)
                {
                    if (converter.ToLower() == attribute.Value.ToLower())
                    {
                        this.Converter = converter;
                        valid = true;
                        break;
                    }
                }
                if (!valid) throw new Exception(String.Format("Unknown converter:\"{0}\"."
                    , attribute.Value));
                this.Properties.SetXML(node, this.Converter);
            }

            attribute = ((IEnumerable)node.XPathEvaluate(".//Output/@value")).Cast<XAttribute>().FirstOrDefault();
            if (attribute != null)
            {
                this.Output = attribute.Value;
            }
            Settings.SetXML(node, null);
            Parameters.SetXML(node, null);

            foreach (XAttribute nameattribute in ((IEnumerable)node.XPathEvaluate(".//Input/@value")).Cast<XAttribute>())
            {
                FilePages input = new FilePages() { Name = nameattribute.Value };
                // Page values are searched only under the Input element that owns this value
                // attribute. UInt32.Parse throws on a value that is not an unsigned number.
                foreach (XAttribute pageattribute in ((IEnumerable)nameattribute.Parent.XPathEvaluate(".//Page/@value")).Cast<XAttribute>())
                {
                    input.Pages.Add(UInt32.Parse(pageattribute.Value));
                }
                Inputs.Add(input);
            }
            attribute = ((IEnumerable)node.XPathEvaluate(".//Type/@value")).Cast<XAttribute>().FirstOrDefault();
            if (attribute != null)
            {
                int type = 0;
                // A numeric value has the 0x10000000 bit cleared before the cast, so 0x10000003
                // becomes 3. A text value has its pipes turned back into commas and
                // IWFT_WFS_DIRECT removed from the front or middle before Enum.Parse; an unknown
                // name makes Enum.Parse throw.
                if (int.TryParse(attribute.Value, out type)) Type = (WORKFLOWTYPE)(type & ~0x10000000);
                else Type = (WORKFLOWTYPE)Enum.Parse(typeof(WORKFLOWTYPE)
                    , (attribute.Value.Replace('|', ',').Replace(",IWFT_WFS_DIRECT", "").Replace("IWFT_WFS_DIRECT,", "")));
            }
        }
        /// <summary>
        /// Rewrites older XAML in place and returns true if anything changed; it returns false at
        /// once for an empty sequence. Namespace mappings are rewritten first: names ending in
        /// assembly=Converters or assembly=CSDK get the new assembly name. The renames that follow
        /// then find elements through the local and local1 prefixes, which point to the new
        /// assemblies.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static bool Upgrade(IEnumerable<XElement> elements, System.Xml.XmlNameTable table)
        {
            System.Xml.XmlNamespaceManager nsmanager = new System.Xml.XmlNamespaceManager(table);

            XElement element = elements.FirstOrDefault();
            if (element == null) return false;
            bool modified = false;

            XNamespace defaultns = element.GetDefaultNamespace();
            nsmanager.AddNamespace("upgrade", defaultns.NamespaceName);
            nsmanager.AddNamespace("scg", @"clr-namespace:System.Collections.Generic;assembly=mscorlib");
            nsmanager.AddNamespace("x", @"http://schemas.microsoft.com/winfx/2006/xaml");
            nsmanager.AddNamespace("local", @"clr-namespace:;assembly=CSDKWorkflow");
            nsmanager.AddNamespace("local1", @"clr-namespace:;assembly=CSDKConverters");

            System.Xml.Linq.XDocument document = element.Document;
            System.Xml.XPath.XPathNavigator navigator = document.Root.CreateNavigator();
            foreach (KeyValuePair<string, string> native in navigator.GetNamespacesInScope(System.Xml.XmlNamespaceScope.All))
            {
                string[] parts = native.Value.Split(';');
                // Only an exact last part matches, so "assembly=CSDKWorkflow" is not treated as
                // "assembly=CSDK" and an upgraded document is not rewritten again. Elements in the
                // old namespace are moved into the new one, and the root's xmlns declaration is
                // updated.
                if (parts.Last() == "assembly=Converters")
                {
                    modified = true;
                    XNamespace ns = (XNamespace)native.Value.Replace("assembly=Converters", "assembly=CSDKConverters");
                    document.Root.SetAttributeValue(XNamespace.Xmlns + native.Key, ns);
                    foreach (XElement nsel in document.Root.Descendants().Where(x => x.Name.Namespace == (XNamespace)native.Value))
                    {
                        nsel.Name = ns + nsel.Name.LocalName;
                    }
                }
                if (parts.Last() == "assembly=CSDK")
                {
                    modified = true;
                    XNamespace ns = (XNamespace)native.Value.Replace("assembly=CSDK", "assembly=CSDKWorkflow");
                    document.Root.SetAttributeValue(XNamespace.Xmlns + native.Key, ns);
                    foreach (XElement nsel in document.Root.Descendants().Where(x => x.Name.Namespace == (XNamespace)native.Value))
                    {
                        nsel.Name = ns + nsel.Name.LocalName;
                    }
                }
            }
            foreach (XElement node in elements)
            {
                if (document == null) document = node.Document;
                // Lists typed FileName become FilePages lists. Each FileName element becomes a
                // FilePages element whose Name attribute takes the old text, and the text is then
                // cleared: <FileName>a.tif</FileName> becomes <FilePages Name="a.tif" />.
                foreach (XElement input in ((IEnumerable)node.XPathEvaluate(".//scg:List[@x:TypeArguments=\"FileName\"]", nsmanager)).Cast<XElement>())
                {
                    modified = true;
                    ((IEnumerable)input.XPathEvaluate("./@x:TypeArguments", nsmanager)).Cast<XAttribute>().FirstOrDefault().Value = "FilePages";

                    foreach (XElement currelem in ((IEnumerable)input.XPathEvaluate(".//upgrade:FileName", nsmanager)).Cast<XElement>())
                    {
                        currelem.Name = System.Xml.Linq.XName.Get("FilePages", currelem.Name.NamespaceName);
                        currelem.Add(new XAttribute("Name", currelem.Value));
                        currelem.Value = "";
                    }
                }
                XNamespace ns = (XNamespace)"clr-namespace:;assembly=CSDKWorkflow";
                // Setting and Settings elements both become CSDKSettings. Their child property
                // elements are renamed the same way, so "Settings.Foo" becomes "CSDKSettings.Foo",
                // and all of them move into the CSDKWorkflow namespace.
                foreach (XElement currelem in ((IEnumerable)node.XPathEvaluate(".//local:Setting", nsmanager)).Cast<XElement>())
                {
                    modified = true;
                    currelem.Name = ns + "CSDKSettings";

                    foreach (XElement xelem in currelem.Elements())
                    {
                        xelem.Name = ns + xelem.Name.LocalName.Replace("Setting", "CSDKSettings");
                    }
                }
                foreach (XElement currelem in ((IEnumerable)node.XPathEvaluate(".//local:Settings", nsmanager)).Cast<XElement>())
                {
                    modified = true;
                    currelem.Name = ns + "CSDKSettings";

                    foreach (XElement xelem in currelem.Elements())
                    {
                        xelem.Name = ns + xelem.Name.LocalName.Replace("Settings", "CSDKSettings");
                    }
                }
                // Parameters elements become CSDKParameters, and a child such as
                // "Parameters.Parameter" becomes "CSDKParameters.Parameter".
                foreach (XElement currelem in ((IEnumerable)node.XPathEvaluate(".//local:Parameters", nsmanager)).Cast<XElement>())
                {
                    modified = true;
                    currelem.Name = ns + "CSDKParameters";

                    foreach (XElement xelem in currelem.Elements())
                    {
                        xelem.Name = ns + xelem.Name.LocalName.Replace("Parameters", "CSDKParameters");
                    }
                }
                // Converters elements from the converters assembly become OutputConverters, and
                // only child names containing "Converters." are changed, so "Converters.X" becomes
                // "OutputConverters.X".
                IEnumerable<XElement> convelements = ((IEnumerable)node.XPathEvaluate(".//local1:Converters", nsmanager)).Cast<XElement>();
                ns = (XNamespace)"clr-namespace:;assembly=CSDKConverters";
                foreach (XElement currelem in convelements)
                {
                    modified = true;
                    currelem.Name = ns + "OutputConverters";

                    foreach (XElement xelem in currelem.Elements())
                    {
                        xelem.Name = ns + xelem.Name.LocalName.Replace("Converters.", "OutputConverters.");
                    }
                }
            }
            return modified;
        }
    }
}
