/*
 * The document settings of a Workflow job item, written into its XML as
 * a Settings element with one Setting element (settingname, type, value) per changed setting.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK
{
    using System.ComponentModel;
    using System.Xml.Linq;

    [DisplayName("")]
    public class Settings : XMLSnippet
    {
        public Settings()
        {
            this.Setting = new DocumentSettings();
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public DocumentSettings Setting { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override XElement GetRoot()
        {
            return new XElement("Settings");
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override XMLSnippet GetRoot(string parameter = null)
        {
            return this.Setting;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override string GetChildName()
        {
            return ".//Setting";
        }

        /// <summary>
        /// The settings themselves; a setting is a property named after the engine setting.
        /// </summary>
        [DisplayName("")]
        public class DocumentSettings : XMLSnippet
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            internal override string GetAttribName()
            {
                return "settingname";
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            internal override string GetChildName()
            {
                return ".//Setting";
            }
        }
    }
}
