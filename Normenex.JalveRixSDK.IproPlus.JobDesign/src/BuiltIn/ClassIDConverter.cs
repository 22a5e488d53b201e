/*
 * Converts between job item CLSIDs and the names of the JobItem types that declare them, so
 * editors can show and accept class names. Initialize builds two static maps from Job.JobItems,
 * and every instance and the static Convert share them. Keys are stored lower-case, so lookups
 * ignore case.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.Contracts;
    using System.Linq;
    using System.Windows.Data;


    internal class ClassIDConverter : IValueConverter
    {
        /// <summary>
        /// Job.JobItems.Count at the last rebuild; the constructor rebuilds only when the count
        /// differs, so a change that keeps the count the same is not picked up.
        /// </summary>
        internal static int CLSIDCount = 0;

        internal static Dictionary<string, string> CLSIDToClass = new Dictionary<string, string>();  //Dictionary<CLSID, ClassName>
        internal static Dictionary<string, string> ClassToCLSID = new Dictionary<string, string>();  //Dictionary<ClassName, CLSID>

        public ClassIDConverter()
        {
            if (Job.JobItems.Count != CLSIDCount)
                this.Initialize();
        }

        internal void Initialize()
        {
            CLSIDToClass = new Dictionary<string, string>();
            ClassToCLSID = new Dictionary<string, string>();

            // Each distinct type is created once through its parameterless constructor; types that
            // are not JobItem are skipped, and a later type with the same CLSID or lower-cased
            // name overwrites the earlier entry.
            foreach(Type type in new HashSet<Type>(Job.JobItems.Values))
            {
                JobItem jobitem = Activator.CreateInstance(type) as JobItem;
                if (jobitem == null) continue;

                CLSIDToClass[jobitem.Clsid.ToLower()] = type.Name;
                ClassToCLSID[type.Name.ToLower()] = jobitem.Clsid;
            }

            //sorting
            CLSIDToClass = CLSIDToClass.OrderBy(x => x.Value).ToDictionary(x => x.Key, x => x.Value);

            CLSIDCount = Job.JobItems.Count;
        }

        /// <summary>
        /// Copies the class names in the map's enumeration order; Initialize inserts them sorted by
        /// class name.
        /// </summary>
        public Array GetValues()
        {
            string[] values = new string[CLSIDToClass.Count];

            CLSIDToClass.Values.CopyTo(values,0);

            return values;
        }

        //wrapper function for use of this converter without creating an instance of it (which will call Initialize() automatically)
        internal static string Convert(object value)
        {
            // Unlike the instance Convert, this does not trim and turns a non-string value into an
            // empty string; until an instance has run Initialize, the maps are empty and text
            // comes back unchanged.
            string dspValue = value as string;
            if (value == null) 
                dspValue = "";

            if (dspValue == null) 
                return "";

            string backupvalue = dspValue;
            dspValue = dspValue.ToLower();
            string classvalue;
            if (CLSIDToClass.TryGetValue(dspValue, out classvalue))
                backupvalue = classvalue;  //convert from CLSID to class name

            return backupvalue;
        }

        /// <summary>
        /// A CLSID matches whatever its case or surrounding spaces; unmatched text is returned
        /// exactly as given, null becomes an empty string and a non-string value is returned
        /// unchanged.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string dspValue = value as string;
            if (value == null) 
                dspValue = "";

            if (dspValue == null) 
                return value;

            string backupvalue = dspValue;
            dspValue = dspValue.ToLower().Trim();  // just in case if the string is not properly trimmed, sometime, Controls.TextBox would add spaces in the end when editing text
            string classvalue;
            if (CLSIDToClass.TryGetValue(dspValue, out classvalue))
                backupvalue = classvalue;  //convert from CLSID to class name

            return backupvalue;
        }

        /// <summary>
        /// Maps a class name back to its CLSID in the CLSID's stored case, with the same null and
        /// non-string handling as Convert.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string dspValue = value as string;
            if (value == null) 
                dspValue = "";

            if (dspValue == null) 
                return value;

            string backupvalue = dspValue;
            dspValue = dspValue.ToLower().Trim();  // just in case if the string is not properly trimmed, sometime, Controls.TextBox would add spaces in the end when editing text
            string clsidvalue;
            if (ClassToCLSID.TryGetValue(dspValue, out clsidvalue))
                backupvalue = clsidvalue;  //convert from class name to CLSID

            return backupvalue;
        }

    }
}
