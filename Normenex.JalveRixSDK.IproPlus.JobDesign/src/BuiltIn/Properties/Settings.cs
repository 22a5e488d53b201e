/*
 * The application settings of the job designer that the code reads
 * (server connection, executor, verbose XML, converters, editors, runtime creation). The default
 * server end point is a spool folder on this machine, where the conversion server stand-in works.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.Properties
{
    using System.Collections.Specialized;
    using System.Configuration;

    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue(@"%TEMP%\JalveRixServer")]
        public string OPSEndPoint
        {
            get { return (string)this["OPSEndPoint"]; }
            set { this["OPSEndPoint"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string OPSUserName
        {
            get { return (string)this["OPSUserName"]; }
            set { this["OPSUserName"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string OPSDomain
        {
            get { return (string)this["OPSDomain"]; }
            set { this["OPSDomain"] = value; }
        }

        /// <summary>
        /// Stored encrypted by PasswordConverter.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string OPSPassword
        {
            get { return (string)this["OPSPassword"]; }
            set { this["OPSPassword"] = value; }
        }

        /// <summary>
        /// Stored encrypted by PasswordConverter.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SBSharedAccessKey
        {
            get { return (string)this["SBSharedAccessKey"]; }
            set { this["SBSharedAccessKey"] = value; }
        }

        /// <summary>
        /// A JOBLAUNCHER value; 0 runs jobs through the local OCR service.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int JobLauncher
        {
            get { return (int)this["JobLauncher"]; }
            set { this["JobLauncher"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool VerboseXMLInput
        {
            get { return (bool)this["VerboseXMLInput"]; }
            set { this["VerboseXMLInput"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool VerboseXMLOutput
        {
            get { return (bool)this["VerboseXMLOutput"]; }
            set { this["VerboseXMLOutput"] = value; }
        }

        /// <summary>
        /// Converter names offered for output; the default lists the converters of the stand-in
        /// engine.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string>Converters.Text.PlainText</string>\r\n</ArrayOfString>")]
        public StringCollection Converters
        {
            get { return (StringCollection)this["Converters"]; }
            set { this["Converters"] = value; }
        }

        /// <summary>
        /// When set, the converter classes are built again from the engine at the next start.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool CreateRuntime
        {
            get { return (bool)this["CreateRuntime"]; }
            set { this["CreateRuntime"] = value; }
        }

        /// <summary>
        /// Whether new converter property objects get their option groups created at once.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool AutoCreate
        {
            get { return (bool)this["AutoCreate"]; }
            set { this["AutoCreate"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool DeveloperMode
        {
            get { return (bool)this["DeveloperMode"]; }
            set { this["DeveloperMode"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("notepad.exe")]
        public string XMLEditor
        {
            get { return (string)this["XMLEditor"]; }
            set { this["XMLEditor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("notepad.exe")]
        public string CSEditor
        {
            get { return (string)this["CSEditor"]; }
            set { this["CSEditor"] = value; }
        }
    }
}
