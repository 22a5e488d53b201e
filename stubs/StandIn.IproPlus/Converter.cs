/*
 * Stand-in for the OCR engine (a native COM server that these machines lack): the Converter object.
 * Members that no job of the wrapper reaches answer E_NOTIMPL, as a COM server may.
 */
namespace StandIn.IproPlus
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using Normenex.JalveRix.CSDK.IproPlus;

    internal class Converter : IConverter
    {
        internal readonly string Name;
        readonly string displayName;
        readonly bool html;

        public Converter(string name, string displayName, bool html)
        {
            Name = name;
            this.displayName = displayName;
            this.html = html;
        }

        /// <summary>
        /// Writes the recognized texts of the pages to the file: plain text with the pages parted by a
        /// form feed, or an HTML page with one section a page and one paragraph a line.
        /// </summary>
        internal void Write(string fileName, List<string> pages)
        {
            if (!html)
            {
                File.WriteAllText(fileName, string.Join("\f", pages.ToArray()));
                return;
            }
            System.Text.StringBuilder page = new System.Text.StringBuilder("<html><body>\n");
            foreach (string text in pages)
            {
                page.Append("<div>\n");
                foreach (string line in text.Split('\n'))
                    page.Append("<p>").Append(System.Net.WebUtility.HtmlEncode(line)).Append("</p>\n");
                page.Append("</div>\n");
            }
            File.WriteAllText(fileName, page.Append("</body></html>\n").ToString());
        }

        IConverterProperty IConverter.this[ string Name] { get { throw Com.NotImplemented(); } }
        string IConverter.Name { get { return Name; } }
        string IConverter.DisplayName { get { return displayName; } }
    }
}
