/*
 * Inline property editor taking the "StringEditorTemplate" entry from its own
 * PropertyEditorResources instance; a missing or non-DataTemplate entry leaves the template null.
 */
using System.Windows;
using System.Windows.Markup;
using System.Activities.Presentation.PropertyEditing;

namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
  internal class StringPropertyValueEditor : PropertyValueEditor
  {
    private PropertyEditorResources propertyeditorresources = new PropertyEditorResources();

    public StringPropertyValueEditor() : base()
    {
      InlineEditorTemplate = propertyeditorresources["StringEditorTemplate"] as DataTemplate;
    }
  }
}
