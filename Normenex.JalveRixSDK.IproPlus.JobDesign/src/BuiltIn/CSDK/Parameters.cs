/*
 * The workflow step parameters of a Workflow job item, written into its
 * XML as a Parameters element with one Parameter element (parametername, type, value) per changed
 * parameter. ParameterMap names the property for each engine parameter, ParameterTypes the
 * declared type of properties whose engine values need converting, EncryptedString the string
 * properties kept encrypted (written with the "securedstring" type).
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Linq;

    [DisplayName("")]
    public class Parameters : XMLSnippet
    {
        internal static readonly Dictionary<string, string> ParameterMap = new Dictionary<string, string>()
        {
            { "SP_LDI_PDFPASSWORD", "SP_LDI_PDFPASSWORD" }
        };

        internal static readonly Dictionary<string, Type> ParameterTypes = new Dictionary<string, Type>()
        {
            { "SP_LDI_PDFPASSWORD", typeof(string) }
        };

        internal static readonly HashSet<string> EncryptedString = new HashSet<string>()
        {
            "SP_LDI_PDFPASSWORD"
        };

        public Parameters()
        {
            this.Parameter = new WorkflowParameters();
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public WorkflowParameters Parameter { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override XElement GetRoot()
        {
            return new XElement("Parameters");
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override XMLSnippet GetRoot(string parameter = null)
        {
            return this.Parameter;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override string GetChildName()
        {
            return ".//Parameter";
        }

        [DisplayName("")]
        public class WorkflowParameters : XMLSnippet
        {
            /// <summary>
            /// Password of protected PDF input files, stored encrypted.
            /// </summary>
            [DisplayName("PDF Password")]
            [Category("Load Image")]
            [DefaultValue(null)]
            [Editor(typeof(PasswordPropertyValueEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
            public string SP_LDI_PDFPASSWORD { get; set; }

            /// <summary>
            /// False when the stored password cannot be decrypted on this machine.
            /// </summary>
            [Browsable(false)]
            public bool SP_LDI_PDFPASSWORD_VALID
            {
                get { return string.IsNullOrEmpty(this.SP_LDI_PDFPASSWORD) || PasswordConverter.Decrypt(this.SP_LDI_PDFPASSWORD, false) != null; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            internal override string GetAttribName()
            {
                return "parametername";
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            internal override string GetChildName()
            {
                return ".//Parameter";
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            internal override bool GetXML(XElement root, PropertyDescriptor propertyinfo, object value, bool verbose)
            {
                if (!base.GetXML(root, propertyinfo, value, verbose))
                    return false;
                if (EncryptedString.Contains(propertyinfo.Name))
                    ((XElement)root.LastNode).SetAttributeValue("type", "securedstring");
                return true;
            }
        }
    }
}
