/*
 * Describes a job step that carries user-interface settings: an uploaded file, reader and
 * field-mapping configuration XML, an options string and three flags. InputXMLContainer writes
 * each setting only when it is set, meaning non-null for values or true for flags. Load reads back
 * each element it finds and leaves a property as it was when its element is absent.
 * UserInterfaceMessage registers four named window messages when that class is initialized.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Drawing.Design;
using System.Xml.XPath;
using System.Xml.Linq;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using System.Windows.Controls;
using Normenex.JalveRix.CSDK.IproPlus.JobDesign;
using Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.Properties;
using System.Configuration;
using System.Runtime.InteropServices;
using System.IO.Compression;
using System.Windows.Interop;

namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
    [Designer(typeof(DynamicJobItemDesigner))]
    public class UserInterface : JobItem
    {
        public UserInterface()
        {
            clsid = "{6E9E9C0F-A3DA-4FBE-8D56-0082044F6B4A}";
            clsids.Add("{1728C75F-059C-4343-8092-3E1D9553320E}");
        }

        /// <summary>
        /// Raw data in XML format as string.
        /// </summary>

        public string UIResults { get; set; }
        /// <summary>
        /// Stores the given string in UIResults and returns it unchanged; getReader and getWriter
        /// follow the same pattern for Reader and Writer.
        /// </summary>
        public string getUIResults(string user_input)
        {
            this.UIResults = user_input;
            return UIResults;
        }

        /// <summary>
        /// UIResults, Reader and Writer are not part of the XML that InputXMLContainer writes or
        /// that Load reads.
        /// </summary>
        public string Reader { get; set; }
        public string getReader(string user_input)
        {
            this.Reader = user_input;
            return Reader;
        }

        public string Writer { get; set; }
        public string getWriter(string user_input)
        {
            this.Writer = user_input;
            return Writer;
        }

        [EditorAttribute(typeof(JobUploadFilesPropertyValueEditor), typeof(DialogPropertyValueEditor))]
        [FileBrowserEditor(FileBrowserEditorMode.Open, "JalveRix FlexiLayout Module (wwlib32.dll)|wwlib32.dll|WIX Tool Kit Module (wlwixs.dll)|wlwixs.dll|JalveRix NRF file(s) Folder|*.tf|FormStudio Configuration files (*.xml)|*.xml|UI requirements (*.cfg)|*.cfg|All files (*.*)|*.*")]
        [ToolTipText("Enter file name for input")]
        [Category(ResourceCategory.Input)]
        [Description(ResourceDescription.JobItemsUserInterfaceinput)]
        [DisplayName(ResourceDisplayName.JobItemsUserInterfaceinput)]
        public UploadFileSelect FileUpload { get; set; }

        [Category(ResourceCategory.Input)]
        [Description(ResourceDescription.JobItemsUserInterfaceRestricttoForms)]
        [DisplayName(ResourceDisplayName.JobItemsUserInterfaceRestricttoForms)]
        public bool RestrictToForms { get; set; }

        [Category(ResourceCategory.Input)]
        [Description(ResourceDescription.JobItemsUserInterfaceWaitForAllReadingSessions)]
        [DisplayName(ResourceDisplayName.JobItemsUserInterfaceWaitForAllReadingSessions)]
        public bool WaitForAllReadingSessions { get; set; }

        [Category(ResourceCategory.Input)]
        [Description(ResourceDescription.JobItemsUserInterfaceOptions)]
        [DisplayName(ResourceDisplayName.JobItemsUserInterfaceOptions)]
        public string Options { get; set; }

        [Editor(typeof(TextPropertyValueEditor), typeof(DialogPropertyValueEditor))]
        [Category(ResourceCategory.Input)]
        [Description(ResourceDescription.JobItemsUserInterfaceReaderSpecificConfig)]
        [DisplayName(ResourceDisplayName.JobItemsUserInterfaceReaderSpecificConfig)]
        public string ReaderConfig { get; set; }

        [Editor(typeof(TextPropertyValueEditor), typeof(DialogPropertyValueEditor))]
        [Category(ResourceCategory.Input)]
        [Description(ResourceDescription.JobItemsUserInterfaceFieldIDMapping)]
        [DisplayName(ResourceDisplayName.JobItemsUserInterfaceFieldIDMapping)]
        public string FieldIDMapping { get; set; }

        [Category(ResourceCategory.Input)]
        [Description(ResourceDescription.JobItemsUserInterfaceInitialRecognition)]
        [DisplayName(ResourceDisplayName.JobItemsUserInterfaceInitialRecognition)]
        public bool PerformInitialRecognition { get; set; }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public override XContainer InputXMLContainer(ref int? inputfileindex, ref int? outputfileindex, ref int? xmlfileindex)
        {
            XContainer container = base.InputXMLContainer(ref inputfileindex, ref outputfileindex, ref xmlfileindex);

            // Only the file's value, with environment variables expanded, goes into the XML, and
            // Load wraps that string in a new UploadFileSelect.
            if (this.FileUpload != null)
            {
                XElement input = new XElement("UploadFile");
                input.Add(new XAttribute("type", "string"));
                input.Add(new XAttribute("value", Environment.ExpandEnvironmentVariables(this.FileUpload.Value)));

                container.AddFirst(input);
            }
            // A flag is written only when true. A false flag produces no element, and Load then
            // does not touch the property.
            if (this.RestrictToForms)
            {
                XElement ccontrols = new XElement("RestrictToForms");
                ccontrols.Add(new XAttribute("type", "boolean"));
                // A bool passed to XAttribute is written as lowercase "true", while
                // WaitForAllReadingSessions below uses ToString and writes "True"; Load reads both
                // through ParseBoolean.
                ccontrols.Add(new XAttribute("value", this.RestrictToForms));

                container.AddFirst(ccontrols);
            }
            if (this.WaitForAllReadingSessions)
            {
                XElement ccontrols = new XElement("WaitForAllReadingSessions");
                ccontrols.Add(new XAttribute("type", "boolean"));
                ccontrols.Add(new XAttribute("value", this.WaitForAllReadingSessions.ToString()));

                container.AddFirst(ccontrols);
            }
            // Any non-null value produces an Options element, the empty string included.
            if (this.Options != null)
            {
                XElement input = new XElement("Options");
                input.Add(new XAttribute("type", "string"));
                input.Add(new XAttribute("value", Options));

                container.AddFirst(input);
            }
            if (this.ReaderConfig != null)
            {
                // ReaderConfig must hold a single well-formed XML element, and a parse error
                // escapes from this method. The element is inserted under its own name. Load looks
                // for one named ReaderConfig, so other root names are not read back.
                XElement reader_config = XElement.Parse(this.ReaderConfig);
                container.AddFirst(reader_config);

                // add comments
                if (this.VerboseXMLInput)
                {
                    // Added with AddFirst, these comments appear in reverse order, starting with
                    // the server-name note.
                    container.AddFirst(new XComment("Configuration of the parser."));
                    container.AddFirst(new XComment("URL of the master server that manages the parser."));
                    container.AddFirst(new XComment("Server name should be writen with its original casing."));
                }
            }
            if (this.FieldIDMapping != null)
            {
                // As with ReaderConfig, the text is parsed and inserted as is, and Load finds it
                // only under the name FieldIDMapping.
                XElement reader_config = XElement.Parse(this.FieldIDMapping);
                container.AddFirst(reader_config);

                // add comments
                if (this.VerboseXMLInput)
                {
                    container.AddFirst(new XComment("Configuration of the field mapping."));
                }
            }
            if (this.PerformInitialRecognition)
            {
                XElement ccontrols = new XElement("PerformInitialRecognition");
                ccontrols.Add(new XAttribute("type", "boolean"));
                ccontrols.Add(new XAttribute("value", this.PerformInitialRecognition));

                // Every element is added with AddFirst, so the output order is the reverse of this
                // method. PerformInitialRecognition comes first and UploadFile last, all before
                // the base content.
                container.AddFirst(ccontrols);
            }
            return container;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public override void Load(XElement node)
        {
            base.Load(node);

            // Each lookup searches all descendants and takes the first match.
            var mfile = node.XPathEvaluate(".//UploadFile/@value").Cast<XAttribute>().FirstOrDefault();
            if (mfile != null)
                FileUpload = new UploadFileSelect(mfile.Value);

            var mrestrictFormControls = node.XPathEvaluate(".//RestrictToForms/@value").Cast<XAttribute>().FirstOrDefault();
            if (mrestrictFormControls != null)
                RestrictToForms = StringExtension.ParseBoolean(mrestrictFormControls.Value);

            var mwaitForAllReadingSessions = node.XPathEvaluate(".//WaitForAllReadingSessions/@value").Cast<XAttribute>().FirstOrDefault();
            if (mwaitForAllReadingSessions != null)
                WaitForAllReadingSessions = StringExtension.ParseBoolean(mwaitForAllReadingSessions.Value);

            var moptions = node.XPathEvaluate(".//Options/@value").Cast<XAttribute>().FirstOrDefault();
            if (moptions != null)
                Options = moptions.Value;

            var readerConfig = node.XPathEvaluate(".//ReaderConfig").Cast<XElement>().FirstOrDefault();
            // The whole element is kept as XML text, which InputXMLContainer parses back into an
            // element.
            if (readerConfig != null)
                ReaderConfig = readerConfig.ToString();

            var fieldIDMapping = node.XPathEvaluate(".//FieldIDMapping").Cast<XElement>().FirstOrDefault();
            if (fieldIDMapping != null)
                FieldIDMapping = fieldIDMapping.ToString();

            var minitialrecognition = node.XPathEvaluate(".//PerformInitialRecognition/@value").Cast<XAttribute>().FirstOrDefault();
            if (minitialrecognition != null)
                PerformInitialRecognition = StringExtension.ParseBoolean(minitialrecognition.Value);
        }

        #region Recommended Additional Features
        [EditorAttribute(typeof(OverridableFeaturesPropertyValueEditor), typeof(DialogPropertyValueEditor))]
        [Category(ResourceCategory.RecommendedAdditionalFeatures)]
        [Description(ResourceDescription.JobItemsUserInterfaceOverridableFeatures)]
        [DisplayName(ResourceDisplayName.JobItemsUserInterfaceOverridableFeatures)]
        public string OverridableFeatures { get; set; }
        #endregion
    }

    /// <summary>
    /// RegisterWindowMessage returns the same message number for the same string in every process
    /// of the session, or 0 on failure. This lets separate windows agree on these four messages,
    /// which are set when the class is initialized.
    /// </summary>
    public static class UserInterfaceMessage
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern uint RegisterWindowMessage(string lpString);
        public static uint WM_HOSTWINDOWCREATED = RegisterWindowMessage("JalveRixOCRHostWindowCreated");
        public static uint WM_HOSTWINDOWDESTROYED = RegisterWindowMessage("JalveRixOCRHostWindowDestroyed");
        public static uint WM_HOSTWINDOWENTERINGUIMODE = RegisterWindowMessage("JalveRixOCRHostWindowEnteringUIMode");
        public static uint WM_HOSTWINDOWLEAVINGUIMODE = RegisterWindowMessage("JalveRixOCRHostWindowLeavingUIMode");
    }
}
