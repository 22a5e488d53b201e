/*
 * Small value types of the job items. Index is a page or zone index
 * where an empty value means all of them and a negative one counts from the end; UNITTYPE the
 * unit of a zone rectangle; FilePages an input file with the pages to take from it (none: all);
 * UploadFileSelect a file to upload with the UserInterface item; StringExtension.ParseBoolean
 * reads the boolean texts of job XML; IWorkflowBase marks the workflow job items.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;

    public class Index : ICloneable
    {
        public Index()
        {
        }

        public Index(int value)
        {
            this.Value = value;
        }

        /// <summary>
        /// Null stands for all pages or zones.
        /// </summary>
        public int? Value { get; set; }

        public object Clone()
        {
            return new Index() { Value = this.Value };
        }

        public override string ToString()
        {
            return this.Value.HasValue ? this.Value.Value.ToString(CultureInfo.InvariantCulture) : "";
        }

        /// <summary>
        /// Reads what ToString writes: an empty text or an integer. Anything else throws.
        /// </summary>
        public static Index Parse(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return new Index();
            return new Index(int.Parse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture));
        }
    }

    public enum UNITTYPE
    {
        PIXEL = 0,
        MILLIMETER = 1,
        INCH = 2
    }

    [DisplayName("File")]
    public class FilePages
    {
        public FilePages()
        {
            this.Pages = new List<uint>();
        }

        public string Name { get; set; }

        /// <summary>
        /// Zero-based page numbers; an empty list takes every page.
        /// </summary>
        public List<uint> Pages { get; set; }

        public override string ToString()
        {
            return this.Name ?? "";
        }
    }

    public class UploadFileSelect
    {
        public UploadFileSelect()
        {
        }

        public UploadFileSelect(string value)
        {
            this.Value = value;
        }

        public string Value { get; set; }

        public override string ToString()
        {
            return this.Value ?? "";
        }
    }

    public static class StringExtension
    {
        /// <summary>
        /// "true"/"false" in any case, or an integer where nonzero is true; anything else throws.
        /// </summary>
        public static bool ParseBoolean(this string value)
        {
            bool result;
            if (bool.TryParse(value.Trim(), out result))
                return result;
            return int.Parse(value.Trim(), CultureInfo.InvariantCulture) != 0;
        }
    }

    public interface IWorkflowBase
    {
    }
}
