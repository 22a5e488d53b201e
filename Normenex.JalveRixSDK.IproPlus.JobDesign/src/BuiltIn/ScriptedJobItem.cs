/*
 * Describes a job step that runs a user-written C# script with optional XML parameters, a debug
 * flag and a chosen debugger. The static constructor looks up installed Visual Studio versions in
 * the registry once. That shared list backs the Debuggers property and limits what the Debugger
 * setter accepts. InputXMLContainer writes the script as the text of the item's element, with the
 * parameters as a child element. Load reads the same shape back: the text becomes the script, and
 * the first child not named OutputXML becomes the parameters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using Microsoft.Win32;
using Normenex.JalveRix.CSDK.IproPlus.JobDesign;
using Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.Properties;

namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
    /// <summary>
    /// Executes the script.
    /// </summary>
    [Designer(typeof(DynamicJobItemDesigner))]
    public class ScriptedJobItem : JobItem
    {
        /// <summary>
        /// Visual Studios installed on the machine.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        private static string[] debuggers = null;

        /// <summary>
        /// Executes the script.
        /// </summary>
        public ScriptedJobItem()
        {
            clsid = "{6CB28ACD-B91B-48C8-936A-05739AC2ABF3}";
            clsids.Add("{9AEB0E0C-7D16-4FD6-B68B-B5046D7DF488}");
            this.Debug = false;
            XMLOutputRequired = false;
            // This is assigned through the property, so the default script from the resources also
            // gets CRLF line endings.
            CSharpScript = Resources.Script;
        }

        /// <summary>
        /// Runs once before the type is first used. The list starts with an empty entry so that
        /// having no debugger is always a valid choice.
        /// </summary>
        static ScriptedJobItem()
        {
            List<string> _debuggers = new List<string>();
            _debuggers.Add("");
            try
            {
                // The third dot-separated part of the CurVer default value is taken as the highest
                // version. For a value such as "VisualStudio.DTE.16.0", the split gives
                // VisualStudio, DTE, 16, 0, so max_version is 16.
                int max_version = int.Parse(((string)Registry.ClassesRoot.OpenSubKey(@"VisualStudio.DTE\CurVer", false).GetValue(null)).Split('.')[2]);
                for (int version = 12; version <= max_version; version++)
                {
                    // A version from 12 up to that maximum is kept only if its own DTE key exists,
                    // and it is listed as "Microsoft Visual Studio N".
                    if (Registry.ClassesRoot.OpenSubKey(String.Format(@"VisualStudio.DTE.{0}.0", version), false) == null) continue;
                    _debuggers.Add(String.Format("Microsoft Visual Studio {0}", version));
                }
            }
            catch { }
            // A missing key, a null value or a non-numeric part throws inside the try and is
            // swallowed. That leaves the empty entry plus any versions already added.
            debuggers = _debuggers.ToArray();
        }

        /// <summary>
        /// Source code.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        private string csharpscript;

        /// <summary>
        /// C# script to compile and execute.
        /// </summary>
        [Editor(typeof(TextPropertyValueEditor), typeof(DialogPropertyValueEditor))]
        [Category("Input")]
        [TextType(Normenex.JalveRix.CSDK.IproPlus.JobDesign.TextType.CSharp)]
        [Description("Edit C# script.")]
        [DisplayName("C# Script")]
        public string CSharpScript
        {
            get
            {
                return this.csharpscript;
            }
            set
            {
                // Null and empty values are stored unchanged.
                if (String.IsNullOrEmpty(value)) { this.csharpscript = value; return; }
                // CRLF is turned into LF first, then every LF into CRLF, which makes mixed endings
                // uniform without doubling: "a\nb\r\nc" becomes "a\nb\nc" and then "a\r\nb\r\nc".
                this.csharpscript = value.Replace("\r\n", "\n").Replace("\n", "\r\n");
            }
        }

        /// <summary>
        /// XML parameters.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        private string xmlparameters;

        /// <summary>
        /// XML parameters for the script.
        /// </summary>
        [Editor(typeof(TextPropertyValueEditor), typeof(DialogPropertyValueEditor))]
        [Category("Input")]
        [TextType(Normenex.JalveRix.CSDK.IproPlus.JobDesign.TextType.XML)]
        [Description("Edit XML parameters for script.")]
        [DisplayName("XML Parameters for Script")]
        public string XMLParameters
        {
            get
            {
                return this.xmlparameters;
            }
            set
            {
                // Same null handling and CRLF normalization as CSharpScript.
                if (String.IsNullOrEmpty(value)) { this.xmlparameters = value; return; }
                this.xmlparameters = value.Replace("\r\n", "\n").Replace("\n", "\r\n");
            }
        }

        /// <summary>
        /// Script is executed in debug mode or not.
        /// </summary>
        [Category("Input")]
        [Description("Set debug mode.")]
        [DisplayName("Debug")]
        public bool Debug { get; set; }

        /// <summary>
        /// Debugger to launch in debug mode.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        private string debugger = "";

        /// <summary>
        /// Debugger to launch in debug mode.
        /// </summary>
        [Editor(typeof(DebuggerPropertyValueEditor), typeof(PropertyValueEditor))]
        [Category("Input")]
        [Description("Select a debugger to launch in debug mode.")]
        [DisplayName("Debugger")]
        public string Debugger
        {
            get
            {
                return this.debugger;
            }
            set
            {
                // A value not in the discovered list, null included, falls back to the empty
                // entry, so Debugger always holds one of the Debuggers entries.
                if (debuggers.Contains(value))
                {
                    this.debugger = value;
                }
                else
                {
                    this.debugger = "";
                }
            }
        }

        /// <summary>
        /// Debuggers available.
        /// </summary>
        [Browsable(false)]
        public string[] Debuggers
        {
            get
            {
                // Returns the shared static array itself, the same instance for every item.
                return debuggers;
            }
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        protected override void CacheMetadata(CodeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            // script is mandatory
            if (String.IsNullOrEmpty(this.CSharpScript))
            {
                metadata.AddValidationError("C# script is required.");
            }
            // XML parameters must be valid
            if (!String.IsNullOrEmpty(this.XMLParameters))
            {
                try
                {
                    // Parsing checks that the text is well-formed XML with a single root. A root
                    // named OutputXML is refused because Load skips OutputXML children when it
                    // looks for the parameters.
                    XElement xmlparameters = XElement.Parse(this.XMLParameters);
                    if (xmlparameters.Name == "OutputXML")
                    {
                        metadata.AddValidationError("Name of the XML parameters' root is invalid. \"OutputXML\" name is reserved.");
                    }
                }
                catch
                {
                    // Any parse exception becomes one validation error instead of escaping.
                    metadata.AddValidationError("XML parameters are invalid.");
                }
            }
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public override XContainer InputXMLContainer(ref int? inputfileindex, ref int? outputfileindex, ref int? xmlfileindex)
        {
            XElement node = base.InputXMLContainer(ref inputfileindex, ref outputfileindex, ref xmlfileindex) as XElement;
            // The flag is written with bool.ToString, as "True" or "False".
            node.Add(new XAttribute("debug", this.Debug.ToString()));
            // Only the version number is passed. "Microsoft Visual Studio 16" splits on spaces and
            // dots into Microsoft, Visual, Studio, 16, and index 3 is "16". The setter keeps
            // Debugger to entries of that form or to empty.
            if (!String.IsNullOrEmpty(this.Debugger))
            {
                // the attribute must not contain space character, because the sandbox takes char(s) following space character
                node.Add(new XAttribute("debugger", this.Debugger.Split(' ', '.')[3]));
            }
            // node is to keep the original
            XElement script = new XElement(node);
            // script is a deep copy of node. SetValue replaces the copy's children with the script
            // text, so node's children are appended again after the text. The result is the
            // comments, then the script text, then the base content.
            if (!String.IsNullOrEmpty(this.CSharpScript))
            {
                script.SetValue(this.CSharpScript);
                // add comments
                if (this.VerboseXMLInput)
                {
                    script.AddFirst(new XComment("The compiled JobItem will run in sandbox with very limited rights."));
                    script.AddFirst(new XComment("The compiled JobItem will get the \"JobItem\" tag's XML snippet, thus it can access its parameters."));
                    script.AddFirst(new XComment("The script must contain one and only one class derived from Normenex.JalveRix.CSDK.IproPlus.JobItem."));
                    script.AddFirst(new XComment("Definition of the C# the script."));
                }
                // ToArray takes the children first. Since they still belong to node, adding them
                // to script adds copies.
                script.Add(node.Nodes().ToArray());
            }
            if (!String.IsNullOrEmpty(this.XMLParameters))
            {
                try
                {
                    // The parameters are parsed again here. Added to the front, the parameters
                    // element and its comments come before the script text. A parse failure only
                    // drops the parameters, since CacheMetadata already reports it.
                    XElement xmlparameters = XElement.Parse(this.XMLParameters);
                    script.AddFirst(xmlparameters);
                    // add comments
                    if (this.VerboseXMLInput)
                    {
                        script.AddFirst(new XComment("Only one tag can be passed to the script, but it can have child tags."));
                        script.AddFirst(new XComment("Definition of parameters for the script."));
                    }
                }
                catch { }
            }
            return script;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public override List<XComment> Comments()
        {
            // Returns null when VerboseXMLInput is off.
            List<XComment> comments = null;
            if (this.VerboseXMLInput)
            {
                comments = base.Comments();
                comments.Add(new XComment(String.Format("\"{0}\" job executes a C# script on the server side.", this.GetType().Name)));
                comments.Add(new XComment(String.Format("\"{0}\" has two special attributes.", this.GetType().Name)));
                comments.Add(new XComment("\"debug\": if it's true then the server generates debuggable code from the script."));
                comments.Add(new XComment("\"debugger\": if it's set then the server launches the specified Visual Studio, and sets breakpoints on the functions of the script."));
            }
            return comments;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public override void Load(XElement node)
        {
            base.Load(node);
            // Only the element's own debug attribute is read; when it is absent, Debug keeps its
            // current value.
            var debug_node = ((System.Collections.IEnumerable)node.XPathEvaluate("./@debug")).Cast<XAttribute>().FirstOrDefault();
            if (debug_node != null)
            {
                this.Debug = debug_node.Value.ParseBoolean();
            }
            // Cleared first, so an element without a parameters child leaves XMLParameters null.
            this.XMLParameters = null;
            // The element's own text nodes are joined, and the setter normalizes their line endings.
            this.CSharpScript = String.Concat(node.Nodes().OfType<XText>().Select(t => t.Value));
            // The first child element other than OutputXML becomes the parameters and the loop
            // stops. XML comments are not elements and are skipped.
            foreach (XElement parameter in node.Elements())
            {
                if (parameter.Name == "OutputXML") continue;
                this.XMLParameters = parameter.ToString();
                break;
            }
        }
    }
}
