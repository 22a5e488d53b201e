/*
 * Resource dictionary whose compiled XAML holds the inline templates used by the property value
 * editors.
 */
using System.Windows;
using System.Windows.Markup;

namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
  internal partial class PropertyEditorResources : ResourceDictionary
  {
    public PropertyEditorResources()
    {
      InitializeComponent();
    }
  }
}
