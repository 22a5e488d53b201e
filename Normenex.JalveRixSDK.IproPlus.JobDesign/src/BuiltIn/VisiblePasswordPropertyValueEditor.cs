/*
 * Inline property editor taking the "VisiblePasswordEditorTemplate" entry from a private
 * PropertyEditorResources instance; each editor instance loads its own copy of the dictionary.
 */
using System.Windows;
using System.Windows.Markup;
using System.Activities.Presentation.PropertyEditing;

namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
  internal class VisiblePasswordPropertyValueEditor : PropertyValueEditor
  {
    private PropertyEditorResources propertyeditorresources = new PropertyEditorResources();

    public VisiblePasswordPropertyValueEditor()
      : base()
    {
      InlineEditorTemplate = propertyeditorresources["VisiblePasswordEditorTemplate"] as DataTemplate;
    }
  }
}
