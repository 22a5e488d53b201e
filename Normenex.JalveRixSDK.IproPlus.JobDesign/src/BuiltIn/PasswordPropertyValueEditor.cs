/*
 * Inline property editor taking the "PasswordEditorTemplate" entry from its own
 * PropertyEditorResources instance; the as cast yields null if the key is missing.
 */
using System.Windows;
using System.Windows.Markup;
using System.Activities.Presentation.PropertyEditing;

namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
  internal class PasswordPropertyValueEditor : PropertyValueEditor
  {
    private PropertyEditorResources propertyeditorresources = new PropertyEditorResources();

    public PasswordPropertyValueEditor()
      : base()
    {
      InlineEditorTemplate = propertyeditorresources["PasswordEditorTemplate"] as DataTemplate;
    }
  }
}
