/*
 * The attributes the job items put on their properties for the property
 * editors (tool tip and hint text, file browser mode and filter, read-only collections) and the
 * kind of text a string property holds.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign
{
    using System;

    [AttributeUsage(AttributeTargets.Property)]
    public class ToolTipTextAttribute : Attribute
    {
        public ToolTipTextAttribute(string text)
        {
            this.Text = text;
        }

        public string Text { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class HintTextAttribute : Attribute
    {
        public HintTextAttribute(string text)
        {
            this.Text = text;
        }

        public string Text { get; private set; }
    }

    public enum FileBrowserEditorMode
    {
        Open,
        Save
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class FileBrowserEditorAttribute : Attribute
    {
        public FileBrowserEditorAttribute(FileBrowserEditorMode mode, string filter)
        {
            this.Mode = mode;
            this.Filter = filter;
        }

        public FileBrowserEditorMode Mode { get; private set; }

        public string Filter { get; private set; }
    }

    /// <summary>
    /// Marks a collection property whose entries the user may look at but not change.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ReadOnlyCollectionAttribute : Attribute
    {
    }

    public enum TextType
    {
        XML,
        CSharp
    }
}
