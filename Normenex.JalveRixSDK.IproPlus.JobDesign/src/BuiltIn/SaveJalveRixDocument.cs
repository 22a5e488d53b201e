/*
 * Describes a job step that saves the current document to an JalveRix document file at the path in
 * Output. Validation accepts an empty path only when a UserInterface item lies on this item's path
 * in the job. InputXMLContainer writes the path, taken either from the output-file counter or from
 * Output with environment variables expanded, and Load reads it back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using System.Windows.Controls;
using Normenex.JalveRix.CSDK.IproPlus.JobDesign;
using Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.Properties;

namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
    /// <summary>
    /// Saves the document of the input into an .opd file.
    /// </summary>
    [Designer(typeof(DynamicJobItemDesigner))]
    public class SaveJalveRixDocument : JobItem
    {
        /// <summary>
        /// Saves the document of the input into an .opd file.
        /// </summary>
        public SaveJalveRixDocument()
        {
            clsid = "{C3E2E234-D034-43CE-9622-9A6319FD776D}";
            XMLOutputRequired = false;
        }

        /// <summary>
        /// Full path of the ready file.
        /// </summary>
        [Editor(typeof(FileNamePropertyValueEditor), typeof(DialogPropertyValueEditor))]
        [FileBrowserEditor(FileBrowserEditorMode.Save, "JalveRix documents (*.opd)|*.opd|All files (*.*)|*.*")]
        [ToolTipText("Enter file name for output")]
        [Category("Input")]
        [Description("Edit output document file name.")]
        [DisplayName("Document")]
        public string Output { get; set; }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        protected override void CacheMetadata(CodeActivityMetadata metadata)
        {
            bool userinterfacefound = false;
            base.CacheMetadata(metadata);
            // The workflow root is treated as a Job and asked whether a UserInterface item is on
            // this item's path; only when it is not does an empty Output fail.
            if (String.IsNullOrEmpty(this.Output) && !(metadata.Environment.Root as Job).IsJobItemTypeOnPath(this, typeof(UserInterface), out userinterfacefound))
            {
                metadata.AddValidationError("Document is required.");
            }
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public override XContainer InputXMLContainer(ref int? inputfileindex, ref int? outputfileindex, ref int? xmlfileindex)
        {
            XContainer container = base.InputXMLContainer(ref inputfileindex, ref outputfileindex, ref xmlfileindex);
            // add current tag's child tags
            if (!String.IsNullOrEmpty(this.Output))
            {
                // This element is only built for a non-empty Output, so with a UserInterface item
                // on the path and no Output the XML has no Output element.
                XElement output = new XElement("Output");
                output.Add(new XAttribute("type", "string"));
                // When the caller supplies an output-file counter, the written path comes from
                // ParameterOutputFile, which takes the counter by ref. Otherwise Output is
                // expanded, so "%TEMP%\a.opd" becomes the temporary folder's path followed by
                // \a.opd.
                if (outputfileindex.HasValue)
                {
                    output.Add(new XAttribute("value", ParameterOutputFile(ref outputfileindex)));
                }
                else
                {
                    output.Add(new XAttribute("value", Environment.ExpandEnvironmentVariables(this.Output)));
                }
                container.AddFirst(output);
                // add comments
                if (this.VerboseXMLInput)
                {
                    container.AddFirst(new XComment("Definition of the output JalveRix Document (.opd) file."));
                }
            }
            return container;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public override List<XComment> Comments()
        {
            // Null, not an empty list, when VerboseXMLInput is off.
            List<XComment> comments = null;
            if (this.VerboseXMLInput)
            {
                comments = base.Comments();
                comments.Add(new XComment(String.Format("\"{0}\" job item saves the current document to an JalveRix Document (.opd) file.", this.GetType().Name)));
            }
            return comments;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public override void Load(XElement node)
        {
            base.Load(node);
            // output
            this.Output = null;
            // Output is set to null just before this lookup, so a node without an Output value
            // leaves it null rather than keeping a value from an earlier Load.
            var output_node = ((System.Collections.IEnumerable)node.XPathEvaluate(".//Output/@value")).Cast<XAttribute>().FirstOrDefault();
            if (output_node != null)
            {
                this.Output = output_node.Value;
            }
        }
    }
}
