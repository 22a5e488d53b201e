/*
 * Gives the property editor an inline template looked up by the ClassIDEditorTemplate key; if that
 * entry is not a DataTemplate, the cast leaves the template null.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
    using System.Activities.Presentation.PropertyEditing;
    using System.Windows;
    using System.Windows.Controls;


    internal class ClassIDPropertyValueEditor : PropertyValueEditor
    {
        private PropertyEditorResources propertyeditorresources = new PropertyEditorResources();

        public ClassIDPropertyValueEditor()
        {
            this.InlineEditorTemplate = propertyeditorresources["ClassIDEditorTemplate"] as DataTemplate;
        }
    }
}
