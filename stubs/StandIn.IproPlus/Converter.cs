/*
 * Stand-in for the OCR engine (a native COM server that these machines lack): the Converter object,
 * which exports recognized texts as plain text or HTML as its options say.
 */
namespace StandIn.IproPlus
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using Normenex.JalveRix.CSDK.IproPlus;

    internal class Converter : IConverter
    {
        internal readonly string Name;
        internal readonly bool BuiltIn;
        readonly string displayName;
        readonly bool html;
        readonly ConverterOption fileOption, outputMode, options;

        /// <summary>
        /// A built-in converter: FileOption, OutputMode (HTML only) and the group "." of top-level
        /// options, with a hidden Revision among them.
        /// </summary>
        public Converter(string name, string displayName, bool html)
        {
            Name = name;
            BuiltIn = true;
            this.displayName = displayName;
            this.html = html;
            fileOption = new ConverterOption("FileOption", "Output files", PROPERTYTYPE.PROPERTYTYPE_ENUM, (int)CONV_FILEOPTIONS.CONV_FILEOPTIONS_1FILE, members: new[] {
                Member(CONV_FILEOPTIONS.CONV_FILEOPTIONS_1FILE, "One file"), Member(CONV_FILEOPTIONS.CONV_FILEOPTIONS_1FILEPERPAGE, "One file per page") });
            if (html)
                outputMode = new ConverterOption("OutputMode", "Layout", PROPERTYTYPE.PROPERTYTYPE_ENUM, (int)CONV_FORMATLEVEL.CONV_FORMATLEVEL_NF, members: new[] {
                    Member(CONV_FORMATLEVEL.CONV_FORMATLEVEL_NF, "A paragraph per line"), Member(CONV_FORMATLEVEL.CONV_FORMATLEVEL_RFP, "Lines kept in one paragraph") });
            options = new ConverterOption("", "Options", PROPERTYTYPE.PROPERTYTYPE_ITEM, null);
            options.Children.Add(html ? new ConverterOption("PageDivisions", "A division per page", PROPERTYTYPE.PROPERTYTYPE_BOOL, true)
                : new ConverterOption("FormFeeds", "Pages parted by form feeds", PROPERTYTYPE.PROPERTYTYPE_BOOL, true));
            options.Children.Add(new ConverterOption("CodePage", "Code page", PROPERTYTYPE.PROPERTYTYPE_INT, 65001, PROPERTYCATEGORY.PROPERTYCATEGORY_CODEPAGE));
            options.Children.Add(html ? new ConverterOption("Title", "Page title", PROPERTYTYPE.PROPERTYTYPE_STRING, "")
                : new ConverterOption("LineEnd", "Line end", PROPERTYTYPE.PROPERTYTYPE_STRING, "\\n"));
            options.Children.Add(new ConverterOption("Revision", "Revision", PROPERTYTYPE.PROPERTYTYPE_INT, 1, visible: false));
        }

        /// <summary>A clone of source under another name, with its own copy of the options.</summary>
        Converter(Converter source, string name)
        {
            Name = name;
            displayName = source.displayName;
            html = source.html;
            fileOption = source.fileOption.Copy();
            outputMode = source.outputMode == null ? null : source.outputMode.Copy();
            options = source.options.Copy();
        }

        static KeyValuePair<Enum, string> Member(Enum value, string displayName)
        {
            return new KeyValuePair<Enum, string>(value, displayName);
        }

        internal Converter Clone(string name)
        {
            return new Converter(this, name);
        }

        /// <summary>Every option of the converter, groups included.</summary>
        internal IEnumerable<ConverterOption> Options()
        {
            return new[] { fileOption, outputMode }.Where(option => option != null).Concat(options.All());
        }

        internal void SetDefaults()
        {
            foreach (ConverterOption option in Options())
                option.SetDefault();
        }

        /// <summary>The option (not a group) of a full name, or null.</summary>
        internal ConverterOption Find(string fullName)
        {
            return Options().FirstOrDefault(option => option.FullName == fullName && option.Type != PROPERTYTYPE.PROPERTYTYPE_ITEM);
        }

        object Option(string name)
        {
            return Find(name).Value;
        }

        /// <summary>
        /// Writes the recognized texts of the pages to the file, or with FileOption one file per
        /// page, numbered by page ("out_1.txt"): plain text with the pages parted by a form feed or
        /// by a line end, or an HTML page with its title, one division a page and one paragraph a
        /// line (with OutputMode RFP, a page's lines in one paragraph).
        /// </summary>
        internal void Write(string fileName, List<string> pages)
        {
            if ((int)fileOption.Value == (int)CONV_FILEOPTIONS.CONV_FILEOPTIONS_1FILEPERPAGE)
            {
                for (int page = 0; page < pages.Count; page++)
                    WriteFile(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(fileName)), Path.GetFileNameWithoutExtension(fileName) + "_" + (page + 1) + Path.GetExtension(fileName)), pages.GetRange(page, 1));
                return;
            }
            WriteFile(fileName, pages);
        }

        void WriteFile(string fileName, List<string> pages)
        {
            int codePage = (int)Option("CodePage");
            System.Text.Encoding encoding = codePage == 65001 ? new System.Text.UTF8Encoding(false) : System.Text.Encoding.GetEncoding(codePage);
            if (!html)
            {
                string lineEnd = System.Text.RegularExpressions.Regex.Unescape((string)Option("LineEnd"));
                File.WriteAllText(fileName, string.Join((bool)Option("FormFeeds") ? "\f" : lineEnd, pages.ConvertAll(text => text.Replace("\n", lineEnd)).ToArray()), encoding);
                return;
            }
            bool divisions = (bool)Option("PageDivisions"), lines = (int)outputMode.Value == (int)CONV_FORMATLEVEL.CONV_FORMATLEVEL_NF;
            System.Text.StringBuilder page = new System.Text.StringBuilder("<html><head><meta charset=\"" + encoding.WebName + "\"><title>");
            page.Append(System.Net.WebUtility.HtmlEncode((string)Option("Title"))).Append("</title></head><body>\n");
            foreach (string text in pages)
            {
                page.Append(divisions ? "<div>\n" : "");
                foreach (string line in lines ? text.Split('\n') : new[] { text })
                    page.Append("<p>").Append(System.Net.WebUtility.HtmlEncode(line).Replace("\n", "<br>")).Append("</p>\n");
                page.Append(divisions ? "</div>\n" : "");
            }
            File.WriteAllText(fileName, page.Append("</body></html>\n").ToString(), encoding);
        }

        /// <summary>
        /// Name is "." for the group of top-level options, or an option's full name.
        /// </summary>
        IConverterProperty IConverter.this[string Name]
        {
            get
            {
                ConverterOption option = Name == "." ? options : Find(Name);
                if (option == null)
                    throw Com.InvalidArgument("Name");
                return option;
            }
        }
        string IConverter.Name { get { return Name; } }
        string IConverter.DisplayName { get { return displayName; } }
    }
}
