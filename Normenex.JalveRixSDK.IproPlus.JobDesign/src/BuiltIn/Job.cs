/*
 * Defines the root activity of a job workflow, a Sequence that holds job items, loads and saves
 * job files through a workflow designer, and turns results back into errors. The static
 * constructor runs once and sets up shared state: a registry from lowercase clsid to JobItem type,
 * a list of types that can rewrite old XAML, a patched property-inspector template, and cleaned,
 * resaved settings. Each load path (LoadXML, LoadXWF, LoadJob, New) builds the Job, clears
 * typedescriptorfallback, calls CreateDesigner, Load, then SetDesigner, in that order. After that
 * the designer fields let CleanErrors, Evaluate and UpdatePropertyInspector reach the designer's
 * model items.
 */
using Normenex.JalveRix.CSDK.IproPlus.JobService;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Linq;
using System.Activities;
using System.Activities.Core;
using System.Activities.Core.Presentation;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Activities.Presentation.View;
using System.Activities.Presentation.Validation;
using System.Runtime.Versioning;
using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Reflection;
using System.Linq.Expressions;
using System.Configuration;
using System.Runtime.CompilerServices;
 
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
[TypeDescriptionProvider(typeof(JobTypeDescriptionProvider))]
[Designer(typeof(JobSequenceDesigner))]
public partial class Job : Sequence
{
    /// <summary>
    /// Maps each lowercase clsid, and each compatible clsid, to the JobItem type that Register last
    /// stored for it; Job(String) resolves the clsid attribute of legacy files through it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static Dictionary<String, Type> JobItems;

    /// <summary>
    /// Types that declare a non-public static Upgrade(IEnumerable&lt;XElement&gt;, XmlNameTable);
    /// while it is empty, LoadJob skips parsing the file into an XDocument.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static List<Type> UpgradedItems;
 
    /// <summary>
    /// Null until SetDesigner finds the designer's ModelTreeManager; every user in this class
    /// checks it for null first.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ModelTreeManager modeltreemanager;

    /// <summary>
    /// The designer this job was loaded into, set only by SetDesigner; SaveJob requires it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal System.Activities.Presentation.WorkflowDesigner workflowdesigner;

    /// <summary>
    /// Starts true; each load path clears it before the designer loads the job, and SaveJob raises
    /// it only while the designer flushes and saves.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool typedescriptorfallback = true;



    /// <summary>
    /// Keys are lowercased, so "ABC" and "abc" name the same entry, and a later item with the same
    /// clsid replaces the earlier type. The Upgrade check runs only when the clsid is not yet a
    /// key, so registering the same item again does not add its type to UpgradedItems twice.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static void Register(JobItem item)
    {
        // Any exception, for example from a null Clsid, ends this item's registration without a
        // report, and keys already written stay in place.
        try
        {
            Type type = item.GetType();
            string clsid = item.Clsid.ToLower();
            // The exact signature looked up here is the one LoadJob invokes later, passing
            // matching elements and a name table and casting the result to bool.
            if (!JobItems.ContainsKey(clsid) && type.GetMethod("Upgrade", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static, null, new Type[] { typeof(IEnumerable<XElement>), typeof(XmlNameTable) }, new System.Reflection.ParameterModifier[0]) != null)
                UpgradedItems.Add(type);

            // Compatible clsids point to the same type, so files using an older clsid resolve to
            // the current item class.
            JobItems[clsid] = type;
            foreach (string compatibleclsid in item.GetCompatibleCLSIDs())
                JobItems[compatibleclsid.ToLower()] = type;
        }
        catch
        {
        }
    }



    /// <summary>
    /// Runs before first use of Job. The collections are created first because Register writes to
    /// them, and registration comes after the settings cleanup so items are built with valid
    /// settings.
    /// </summary>
    static Job()
    {
        JobItems = new Dictionary<String, Type>();
        UpgradedItems = new List<Type>();

        // Reaches internal types of the activity designer assembly by name; if any lookup returns
        // null, the exception ends this block and the inspector keeps its stock combo template.
        try
        {
            Assembly WPFassembly = typeof(System.Activities.Presentation.Model.ModelItem).Assembly;
            System.Windows.ResourceDictionary PropertyInspectorResources = WPFassembly.GetType("System.Activities.Presentation.Internal.PropertyEditing.Resources.PropertyInspectorResources").GetMethod("GetResources", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public).Invoke(null, null) as System.Windows.ResourceDictionary;
            Type ChoiceEditor = WPFassembly.GetType("System.Activities.Presentation.Internal.PropertyEditing.FromExpression.Framework.ValueEditors.ChoiceEditor");
            Type AutomatedChoiceEditor = WPFassembly.GetType("System.Activities.Presentation.Internal.PropertyEditing.Automation.AutomatedChoiceEditor");
            // The enum value and the dependency properties come from internal types, so the
            // trigger below compares its value by ToString instead of by type.
            object ChoiceEditorViewType_Combo = WPFassembly.GetType("System.Activities.Presentation.Internal.PropertyEditing.FromExpression.Framework.ValueEditors.ChoiceEditorViewType").GetField("Combo", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public).GetValue(null);
            DependencyProperty ViewTypeProperty = ChoiceEditor.GetField("ViewTypeProperty", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public).GetValue(null) as DependencyProperty;
            DependencyProperty ItemTemplateProperty = ChoiceEditor.GetField("ItemTemplateProperty", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public).GetValue(null) as DependencyProperty;
            // Adds an item template to each trigger of the automated choice editor style that
            // fires when the view type is Combo, so combo entries show as a TextBlock.
            foreach (System.Windows.TriggerBase triggerbase in (PropertyInspectorResources[AutomatedChoiceEditor] as Style).Triggers)
            {
                Trigger trigger = triggerbase as Trigger;
                if (trigger != null)
                    if (trigger.Value.ToString() == ChoiceEditorViewType_Combo.ToString() && trigger.Property == ViewTypeProperty)
                    {
                        DataTemplate dt = new DataTemplate();
                        dt.VisualTree = new FrameworkElementFactory(typeof(System.Windows.Controls.TextBlock));
                        // A Binding with no path binds to the item itself, so CustomTextConverter
                        // gets the whole choice value and returns the text shown.
                        Binding binder = new Binding();
                        binder.Converter = new CustomTextConverter();
                        binder.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                        dt.VisualTree.SetBinding(System.Windows.Controls.TextBlock.TextProperty, binder);
                        Setter setter = new Setter(ItemTemplateProperty, dt);
                        trigger.Setters.Add(setter);
                    }
            }
        }
        catch
        {
        }


        // Registers the standard designers for the built-in activities before any WorkflowDesigner
        // is created here.
        new DesignerMetadata().Register();

        // A stored secret that Decrypt cannot read (returns null) is cleared, so later readers see
        // null rather than unusable text; the save at the end persists this.
        if(!String.IsNullOrEmpty(Properties.Settings.Default.SBSharedAccessKey) && PasswordConverter.Decrypt(Properties.Settings.Default.SBSharedAccessKey, false) == null)
            Properties.Settings.Default.SBSharedAccessKey = null;

        if (!String.IsNullOrEmpty(Properties.Settings.Default.OPSPassword) && PasswordConverter.Decrypt(Properties.Settings.Default.OPSPassword, false) == null)
            Properties.Settings.Default.OPSPassword = null;

        // These statics mirror the settings; Settings() copies them again after the dialog is
        // accepted.
        JobItem.VerboseInput = Properties.Settings.Default.VerboseXMLInput;
        JobItem.VerboseOutput = Properties.Settings.Default.VerboseXMLOutput;

        JobItemContainer.VerboseInput = Properties.Settings.Default.VerboseXMLInput;



        //make sure all JobItems are built in
        new CSDK.Settings();
        new CSDK.Properties();
        new CSDK.Parameters();



        // Each exported, non-abstract JobItem subclass is created by full name through its public
        // parameterless constructor, only so Register can read its clsids.
        Assembly ass = Assembly.GetExecutingAssembly();
        Type[] types = ass.GetExportedTypes();
        foreach (Type type in types)
            if (typeof(JobItem).IsAssignableFrom(type) && !type.IsAbstract)
            {
                JobItem item = ass.CreateInstance(type.FullName) as JobItem;
                if (item != null)
                    Register(item);
            }

        // Marking every value dirty makes Save write all settings, including the secrets nulled
        // above.
        foreach (SettingsPropertyValue propertyvalue in Properties.Settings.Default.PropertyValues)
            propertyvalue.IsDirty = true;

        Properties.Settings.Default.Save();
    }



    /// <summary>
    /// Shows the settings dialog. OK saves and refreshes the verbose statics; any other result
    /// reloads the stored settings, dropping edits the dialog made to Settings.Default.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static void Settings()
    {
#pragma warning disable 436 //ignore warning on import of the same type
        var jobSettings = new JobSettings();
#pragma warning restore 436

        if (jobSettings.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            if (Properties.Settings.Default.Converters.Count == 0)
            {
                // The setting's default value is the XML form of a StringCollection, so an emptied
                // converter list is restored from that default rather than saved empty.
                StringReader reader = new StringReader((string)Properties.Settings.Default.Properties["Converters"].DefaultValue);
                XmlSerializer sr = new XmlSerializer(Properties.Settings.Default.Converters.GetType());
                Properties.Settings.Default.Converters = (StringCollection)sr.Deserialize(reader);
            }
            // CreateRuntime is set to true on every accepted dialog, before the save.
            Properties.Settings.Default.CreateRuntime = true;
            Properties.Settings.Default.Save();
            JobItem.VerboseInput = Properties.Settings.Default.VerboseXMLInput;
            JobItem.VerboseOutput = Properties.Settings.Default.VerboseXMLOutput;
            JobItemContainer.VerboseInput = Properties.Settings.Default.VerboseXMLInput;
        }
        else
            Properties.Settings.Default.Reload();
    }



    /// <summary>
    /// Creates a designer that targets .NET Framework 4.5, has annotations off, auto-surround with
    /// Sequence on, and allows loading from untrusted sources. The configuration service needs
    /// these values before Load, which is why every load path creates the designer first.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static System.Activities.Presentation.WorkflowDesigner CreateDesigner()
    {
        System.Activities.Presentation.WorkflowDesigner designer = new System.Activities.Presentation.WorkflowDesigner();

        designer.Context.Services.GetService<DesignerConfigurationService>().TargetFrameworkName = new FrameworkName(".NETFramework", new Version(4, 5));
        designer.Context.Services.GetService<DesignerConfigurationService>().AnnotationEnabled = false;
        designer.Context.Services.GetService<DesignerConfigurationService>().AutoSurroundWithSequenceEnabled = true;
        designer.Context.Services.GetService<DesignerConfigurationService>().LoadingFromUntrustedSourceEnabled = true;

        return designer;
    }



    /// <summary>
    /// Reads a legacy XML job through the Job(String) constructor. The display name is the file
    /// name without extension, e.g. "C:\jobs\scan.xml" becomes "scan". SetDesigner comes after Load
    /// so the model tree already holds the job.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static Job LoadXML(String file)
    {
        Job job = new Job(file);

        job.typedescriptorfallback = false;

        System.Activities.Presentation.WorkflowDesigner designer = Job.CreateDesigner();

        job.DisplayName = Path.GetFileNameWithoutExtension(file);

        designer.Load(job);

        job.SetDesigner(designer);

        return job;
    }



    /// <summary>
    /// Each workflow that Workflow.Load returns becomes a child activity, in the order returned.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static Job LoadXWF(String file)
    {
        Workflow[] workflows = Workflow.Load(file);

        Job job = new Job();

        job.DisplayName = Path.GetFileNameWithoutExtension(file);

        foreach (Workflow workflow in workflows)
            job.Activities.Add(workflow);

        job.typedescriptorfallback = false;

        System.Activities.Presentation.WorkflowDesigner designer = Job.CreateDesigner();

        designer.Load(job);

        job.SetDesigner(designer);

        return job;
    }



    /// <summary>
    /// Flush pushes pending designer edits into its text before Save writes the file; the flag goes
    /// back to false afterwards, not to its earlier value.
    /// </summary>
    internal void SaveJob(String filename)
    {
        typedescriptorfallback = true;
        workflowdesigner.Flush();
        workflowdesigner.Save(filename);
        typedescriptorfallback = false;
    }

    

    /// <summary>
    /// Reads a XAML job. When registered types have Upgrade methods, the file is first parsed so
    /// each method can rewrite the elements of its type; the job is then read from the rewritten
    /// document if any method returned true, or from the file otherwise.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static Job LoadJob(String file)
    {
        System.Activities.Presentation.WorkflowDesigner designer = Job.CreateDesigner();

        Job job = null;
        using (FileStream xamlstream = new FileStream(file, FileMode.Open, FileAccess.Read))
        {
            bool upgraded = false;
            XDocument doc = null;
            // This parse happens only when UpgradedItems has entries; otherwise doc stays null and
            // the file goes straight to XamlReader.
            if (UpgradedItems.Count != 0)
                using (XmlReader reader = XmlReader.Create(xamlstream))
                {
                    doc = XDocument.Load(reader);
                    XmlNamespaceManager namespacemanager = new XmlNamespaceManager(reader.NameTable);
                    // XPath cannot match elements in a default namespace without a prefix, so
                    // "upgrade" is bound to the root's default namespace.
                    namespacemanager.AddNamespace("upgrade", doc.Root.GetDefaultNamespace().NamespaceName);

                    foreach (Type type in UpgradedItems)
                    {
                        // Matches by the type's short name only; for a type named Foo the query is
                        // ".//upgrade:Foo". XPathEvaluate returns plain objects, so they are cast
                        // to XElement.
                        IEnumerable<XElement> elements = ((IEnumerable)doc.XPathEvaluate(String.Format(".//upgrade:{0}", type.Name), namespacemanager)).Cast<XElement>();
                        if(elements != null && elements.Count() != 0)
                            if ((bool)type.GetMethod("Upgrade", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static, null, new Type[] { typeof(IEnumerable<XElement>), typeof(XmlNameTable) }, new System.Reflection.ParameterModifier[0]).Invoke(null, new object[] { elements, reader.NameTable }))
                                upgraded = true;
                    }
                }
            // The rewritten document is saved into memory and rewound to the start so XamlReader
            // reads it from its first byte.
            if (upgraded)
                using (MemoryStream reader = new MemoryStream())
                {
                    doc.Save(reader);
                    reader.Seek(0L, SeekOrigin.Begin);
                    job = (Job)XamlReader.Load(reader);
                }
            else
            {
                // Rewinds because the upgrade pass may have read the stream to its end.
                xamlstream.Seek(0L, SeekOrigin.Begin);
                job = (Job)XamlReader.Load(xamlstream);
            }
        }

        // Cleared only after XamlReader has built the job and before the designer loads it, as in
        // the other load paths.
        job.typedescriptorfallback = false;

        designer.Load(job);

        job.SetDesigner(designer);

        return job;
    }

    

    /// <summary>
    /// Creates an empty job whose connection fields and executor come from the stored settings.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static Job New()
    {
        Job job = new Job();

        job.typedescriptorfallback = false;

        System.Activities.Presentation.WorkflowDesigner designer = Job.CreateDesigner();

        designer.Load(job);

        job.SetDesigner(designer);

        return job;
    }
}



public partial class Job
{
    /// <summary>
    /// Starts as VALID; CacheMetadata moves it between VALID and INVALID but never away from
    /// DISABLED.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal JOBSTATE jobstate = JOBSTATE.VALID;

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal event Action<JOBSTATE> StateChanged;

    /// <summary>
    /// The setter raises StateChanged only when the value changes, e.g. setting INVALID twice
    /// raises the event once.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public JOBSTATE JobState
    {
        get { return jobstate; }

        internal set
        {
            Boolean changed = !(jobstate == value);
            jobstate = value;

            if (changed && StateChanged != null)
                StateChanged(jobstate);
        }
    }

    /// <summary>
    /// The constructors copy this and the other connection fields from the stored settings.
    /// </summary>
    [Category("Connection")]
    [Editor(typeof(StringPropertyValueEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
    [HintTextAttribute("Enter the name of EndPoint")]
    [ToolTipTextAttribute("Enter the name of EndPoint")]
    [DisplayName("EndPoint")]
    public String JalveRixServiceEndPoint
    {
        set;
        get;
    }

    [Category("Connection")]
    [Editor(typeof(StringPropertyValueEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
    [HintTextAttribute("Enter the User Name")]
    [ToolTipTextAttribute("Enter the User Name")]
    [DisplayName("UserName")]
    public String JalveRixServiceUserName
    {
        set;
        get;
    }



    /// <summary>
    /// True when the stored password is empty or can be decrypted; only the SecurePassword setter
    /// changes it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool opsuserpasswordvalid = true;

    /// <summary>
    /// This initializer bypasses the setter, so the valid flag stays true; the static constructor
    /// has already cleared a stored password that cannot be decrypted.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal String opsuserpassword = Properties.Settings.Default.OPSPassword;

    /// <summary>
    /// Holds the encrypted form. Setting null or empty counts as valid; any other value is valid
    /// only if Decrypt returns non-null.
    /// </summary>
    [Category("Connection")]
    [Editor(typeof(PasswordPropertyValueEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
    [HintTextAttribute("Enter the Password")]
    [ToolTipTextAttribute("Enter the Password")]
    [DisplayName("Password")]
    public String JalveRixServiceSecurePassword
    {
        set
        {
            opsuserpassword = value;
            if (String.IsNullOrEmpty(opsuserpassword))
                opsuserpasswordvalid = true;
            else
                opsuserpasswordvalid = PasswordConverter.Decrypt(value, false) != null;
        }

        get { return opsuserpassword; }
    }

    public bool JalveRixServicePasswordValid
    {
        get { return opsuserpasswordvalid; }
    }

    /// <summary>
    /// Write-only: encrypts plain text and stores it through JalveRixServiceSecurePassword, so the
    /// valid flag is recomputed.
    /// </summary>
    public String JalveRixServicePassword
    {
        set
        {
            JalveRixServiceSecurePassword = (String)PasswordConverter.Encrypt(value);
        }
    }



    [Category("Connection")]
    [Editor(typeof(StringPropertyValueEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
    [HintTextAttribute("Enter the Domain")]
    [ToolTipTextAttribute("Enter the Domain")]
    [DisplayName("Domain")]
    public String JalveRixServiceDomain
    {
        set;
        get;
    }

    /// <summary>
    /// After storing the executor, asks the property inspector to rebuild its list when this job is
    /// the item it shows.
    /// </summary>
    [Category("Input")]
    [DisplayName("Executor")]
    public JOBLAUNCHER JobLauncher
    {
        get { return joblauncher; }
        set
        {
            joblauncher = value;
            UpdatePropertyInspector(modeltreemanager, this.workflowdesigner, this);
        }
    }



    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal JOBLAUNCHER joblauncher;

    /// <summary>
    /// Each step runs only if the one before it produced a value, so any null ends it with false.
    /// It reads the inspector's private displayed selection, and only when the primary selection is
    /// the model item of update does it queue the private RefreshPropertyList at ApplicationIdle
    /// and return true.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static bool UpdatePropertyInspector(ModelTreeManager modeltreemanager, WorkflowDesigner workflowdesigner, Object update)
    {
        UIElement propertyinspector = null;
        ModelItem modelitem1 = null;
        ModelItem modelitem2 = null;
        MethodInfo method = null;
        FieldInfo field = null;
        Selection selection = null;
        Delegate del = null;

        if (modeltreemanager != null && workflowdesigner != null && update != null)
            propertyinspector = workflowdesigner.PropertyInspectorView;

        if (propertyinspector != null)
            field = propertyinspector.GetType().GetField("_displayedSelection", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

        if (field != null)
            selection = field.GetValue(propertyinspector) as Selection;

        if (selection != null)
            modelitem2 = selection.PrimarySelection;

        if (modelitem2 != null)
            modelitem1 = modeltreemanager.GetModelItem(update, true);

        if (modelitem1 != null && modelitem2 == modelitem1)
            method = propertyinspector.GetType().GetMethod("RefreshPropertyList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

        if (method != null)
            del = Delegate.CreateDelegate(System.Linq.Expressions.Expression.GetDelegateType(method.GetParameters().Select(p => p.ParameterType).Concat(new Type[] { method.ReturnType }).ToArray()), propertyinspector, method);

        if (del != null)
        {
            propertyinspector.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ApplicationIdle, del, null);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Overrides only to attach the designer attributes; get and set pass straight to the base.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [Editor(typeof(IndirectTextPropertyValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
    [Description("It is the XML description of the job.")]
    [DisplayName("Workflow XML")]
    [Category("Input")]
    public override String InputXML
    {
        get
        {
            return base.InputXML;
        }

        set
        {
            base.InputXML = value;
        }
    }

    [Category("Input")]
    [DisplayName("Commented Workflow XML")]
    public override Boolean VerboseXMLInput
    {
        get;
        set;
    }

    /// <summary>
    /// Filled by Evaluate and reset by CleanErrors; both also write it through the model item so
    /// the designer shows the new value.
    /// </summary>
    [Editor(typeof(ExecutionErrorPropertyValueEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
    [Category("Result")]
    [Description("It is the start error occured at the last execution.")]
    [DisplayName("Start Error")]
    public ExecutionError StartError
    {
        get;
        set;
    }

    /// <summary>
    /// Writes the fresh error through the model item when one exists, then lets the base class
    /// clear the rest.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void CleanErrors()
    {
        StartError = new ExecutionError();
        ModelItem modelitem = null;
        if (modeltreemanager != null)
            modelitem = modeltreemanager.GetModelItem(this, false);
        if (modelitem != null)
            modelitem.Properties["StartError"].SetValue(StartError);
        base.CleanErrors();
    }
}



public partial class Job
{
    /// <summary>
    /// Ids of the job items in the order the service reports results: position i matches index i of
    /// every array in Evaluate.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal List<String> jobitems = new List<string>();



    /// <summary>
    /// The stored JobLauncher setting is cast directly to JOBLAUNCHER, so its number must be a
    /// defined member.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Job()
    {
        JalveRixServiceEndPoint = Properties.Settings.Default.OPSEndPoint;
        JalveRixServiceUserName = Properties.Settings.Default.OPSUserName;
        JalveRixServiceDomain = Properties.Settings.Default.OPSDomain;
        joblauncher = (JOBLAUNCHER)Properties.Settings.Default.JobLauncher;
    }

    /// <summary>
    /// Builds the job from a legacy XML file in which JobItem elements link by id and dependency
    /// attributes. Each needs a known clsid and an id unique without regard to case. A dependency
    /// must name an id that appeared earlier in document order, otherwise it throws. For example, A
    /// with no dependency and then B with dependency "a" gives roots [A] and A.children [B].
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal Job(String filename)
    {
        JalveRixServiceEndPoint = Properties.Settings.Default.OPSEndPoint;
        JalveRixServiceUserName = Properties.Settings.Default.OPSUserName;
        JalveRixServiceDomain = Properties.Settings.Default.OPSDomain;
        joblauncher = (JOBLAUNCHER)Properties.Settings.Default.JobLauncher;

        Dictionary<String, JobItemDescriptor> descriptors = new Dictionary<String, JobItemDescriptor>();
        List<JobItemDescriptor> roots = new List<JobItemDescriptor>();

        XDocument doc = XDocument.Load(filename);

        // Matches JobItem elements at any depth, but only those with no namespace.
        IEnumerable<XElement> xmljobitems = doc.Root.XPathSelectElements(".//JobItem");
        foreach (XElement xmljobitem in xmljobitems)
        {
            JobItemDescriptor descriptor = new JobItemDescriptor();
            descriptor.content = xmljobitem;

            XAttribute xmlattr = xmljobitem.Attribute("clsid");
            if (xmlattr == null)
                throw new Exception("Missing attribute: clsid");

            // TryGetValue writes the resolved type straight into the descriptor's field.
            if (!JobItems.TryGetValue(xmlattr.Value.ToLower(), out descriptor.type))
                throw new Exception(string.Format("Unknown clsid: {0}", xmljobitem.Attribute("clsid").Value));

            xmlattr = xmljobitem.Attribute("id");
            if (xmlattr == null)
                throw new Exception("Missing attribute: id");

            String id = xmljobitem.Attribute("id").Value.ToLower();
            if (descriptors.ContainsKey(id))
                throw new Exception(string.Format("Duplicate id: {0}", xmlattr.Value));

            xmlattr = xmljobitem.Attribute("dependency");
            if (xmlattr != null)
            {
                JobItemDescriptor parent;
                if (!descriptors.TryGetValue(xmlattr.Value.ToLower(), out parent))
                    throw new Exception(string.Format("Unknown dependency id: {0}", xmlattr.Value));
                parent.children.Add(descriptor);
            }
            else
                roots.Add(descriptor);

            descriptors[id] = descriptor;
        }

        // A file with no JobItem elements leaves an empty job without calling Load.
        if (roots.Count != 0)
            Load(roots);
    }



    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal WorkflowDesigner WorkflowDesigner
    {
        get { return workflowdesigner; }
    }

    /// <summary>
    /// Needs designer.Load to have run first. With a null designer both fields end null and
    /// dependencies are still updated. Otherwise it validates once so JobState is current, hides
    /// menu entries whose header is _Paste, _Copy or Cu_t (access-key underscores included), limits
    /// the shell bar to zoom, minimap and pan, and gets the model item for this job.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal void SetDesigner(System.Activities.Presentation.WorkflowDesigner designer)
    {
        modeltreemanager = null;
        workflowdesigner = designer;

        if (workflowdesigner != null)
        {
            modeltreemanager = workflowdesigner.Context.Services.GetService<ModelTreeManager>();

            workflowdesigner.Context.Services.GetService<ValidationService>().ValidateWorkflow();

            workflowdesigner.ContextMenu.Items.Filter = delegate(object obj)
            {
                MenuItem menuitem = obj as MenuItem;
                if (menuitem == null)
                    return true;
                String header = menuitem.Header as String;
                if (header != null && (header == "_Paste" || header == "_Copy" || header == "Cu_t"))
                    return false;
                return true;
            };

            workflowdesigner.Context.Services.GetService<DesignerView>().WorkflowShellBarItemVisibility = ShellBarItemVisibility.Zoom | ShellBarItemVisibility.MiniMap | ShellBarItemVisibility.PanMode;

            modeltreemanager.GetModelItem(this, true);
        }

        UpdateDependency("", modeltreemanager);
    }
}



public partial class Job
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string messageid;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal System.Threading.SynchronizationContext synchronizationcontext;

    /// <summary>
    /// Base metadata comes first, then the launcher's metadata and dependency update. A job in
    /// DISABLED keeps that state; otherwise the state follows whether violations were found.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override void CacheMetadata(NativeActivityMetadata metadata)
    {
        base.CacheMetadata(metadata);

        Launcher.AddMetaData(this, metadata);

        UpdateDependency("", modeltreemanager);

        if (JobState != JOBSTATE.DISABLED)
        {
            if (metadata.HasViolations)
                JobState = JOBSTATE.INVALID;
            else
                JobState = JOBSTATE.VALID;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal void Execute()
    {
        Launcher.Launch(this);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal void Cancel()
    {
        Launcher.Cancel(this);
    }
}



public partial class Job
{
    /// <summary>
    /// All three indexes start as null and share one variable, since it is passed for every ref
    /// parameter. The document is written with a StringWriter, so its declaration names utf-16; a
    /// container that is not an XDocument gives "".
    /// </summary>
    public override String InputXMLText
    {
        get
        {
            int? index = null;
            XDocument doc = InputXMLContainer(ref index, ref index, ref index) as XDocument;
            if (doc == null)
                return "";

            StringBuilder builder = new StringBuilder();
            using (TextWriter writer = new StringWriter(builder))
                doc.Save(writer);

            return builder.ToString();
        }
    }

    /// <summary>
    /// Builds the OCRJob document sent to the service. Each JobItem adds its comments and then its
    /// own content. For any other IJobItem, each JobItem element in its content is added with the
    /// run of comments just before it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override XContainer InputXMLContainer(ref int? inputfileindex, ref int? outputfileindex, ref int? xmlfileindex)
    {
        XDocument result = XDocument.Parse("<OCRJob/>");
        // Holds the job's own lock while reading Activities, so concurrent builds run one at a
        // time.
        lock (this) 
        {
            if (VerboseXMLInput)
            {
                // AddFirst puts each comment before the one added earlier, so the document shows
                // these four in reverse of the code, starting with "This xml will be sent to
                // OCRService.".
                result.AddFirst(new XComment("If \"type\" is an exported enum, then symbolic values can be applied."));
                result.AddFirst(new XComment("\"type\" attibutes determine the interpretation of \"value\" attributes."));
                result.AddFirst(new XComment("The xml is case sensitive."));
                result.AddFirst(new XComment("This xml will be sent to OCRService."));
            }

            foreach (Activity activity in Activities)
            {
                IJobItem item = activity as IJobItem;
                if (item != null)
                {
                    XContainer content = item.InputXMLContainer(ref inputfileindex, ref outputfileindex, ref xmlfileindex);
                    if (content != null)
                        if (activity is JobItem)
                        {
                            var comments = item.Comments();
                            if(comments != null)
                                foreach (XComment c in comments)
                                    result.Root.Add(c);

                            result.Root.Add(content);
                        }
                        else
                            foreach (XElement element in content.XPathSelectElements(".//JobItem"))
                            {
                                // The loop walks comments backwards from the element; pushing and
                                // then enumerating the stack restores document order, e.g. c1, c2
                                // before an element are found as c2, c1 and added as c1, c2.
                                Stack<XComment> comments = new Stack<XComment>();
                                for (XComment comment = element.PreviousNode as XComment; comment != null; comment = comment.PreviousNode as XComment)
                                    comments.Push(comment);

                                foreach (XComment comment in comments)
                                    result.Root.Add(comment);

                                // The element still belongs to the container's tree, so Add puts a
                                // copy under the root.
                                result.Root.Add(element);
                            }
                }
            }
        }

        return result;
    }
}



public partial class Job
{
    /// <summary>
    /// Hands each job item its slice of the service message: entry i of each array goes to the item
    /// named by jobitems[i]. Missing or short arrays give 0 or null, and ids FindJobItem cannot
    /// resolve are skipped. It then builds the job's own start error and writes it through the
    /// model item.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal void Evaluate(OPServiceMessage message)
    {
        for (int i = 0; i < jobitems.Count; i = i + 1)
        {
            JobItem item = FindJobItem(jobitems[i]);
            if (item != null)
            {
                int localstarterror = 0;
                int[] localerrors = null;
                string[][] localmessages = null;
                string localxml = null;                

                if (message.StartErrors != null && i < message.StartErrors.Length)
                    localstarterror = message.StartErrors[i];

                if (message.RuntimeErrors != null && i < message.RuntimeErrors.Length)
                    localerrors = message.RuntimeErrors[i];

                if (message.RuntimeErrorDescriptions != null && i < message.RuntimeErrorDescriptions.Length)
                    localmessages = message.RuntimeErrorDescriptions[i];

                if (message.ResponseXML != null && i < message.ResponseXML.Length)
                    localxml = message.ResponseXML[i];

                item.SetErrors(CSDK.CSDK.Engine, localstarterror, localerrors, localmessages, localxml);
            }
        }

        String rawerror = "";
        String text = "";
        // Without an engine the text stays empty, so the error string starts with a space.
        if (CSDK.CSDK.Engine != null)
            text = CSDK.CSDK.Engine.GetErrorInfo(message.StartError, out rawerror);

        // Without raw text the code is shown in hex, e.g. StartError 31 with text "Failed" gives
        // "Failed (1F)".
        StartError = new ExecutionError() { ErrorString = String.Format("{0} ({1})", text.Trim(), String.IsNullOrEmpty(rawerror) ? message.StartError.ToString("X") : rawerror.Trim()), Error = message.StartError };

        ModelItem modelitem = null;
        if (modeltreemanager != null)
            modelitem = modeltreemanager.GetModelItem(this, false);

        if (modelitem != null)
            modelitem.Properties["StartError"].SetValue(StartError);
    }
}
}
