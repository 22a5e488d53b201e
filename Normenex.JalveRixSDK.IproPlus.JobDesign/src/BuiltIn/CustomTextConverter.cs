/*
 * Produces display text for bound values, with special handling for the workflow designer's
 * internal NewItemFactoryTypeModel type, which the static constructor locates by reflection
 * together with its Type property. Outside developer mode such an item shows "Not set" for its
 * "(null)" entry, or else the DisplayNameAttribute of the wrapped type. Other values show
 * ToString(), and null shows an empty string.
 */
using System;
using System.Windows.Data;
using System.Activities.Presentation.Model;
using System.Reflection;
using System.ComponentModel;

namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
  internal class CustomTextConverter : IValueConverter
  {
    private static Type type;
    private static PropertyInfo propertyinfo;

    static CustomTextConverter()
    {
      var aci = typeof(ModelItem).Assembly;
      if (aci != null)
        type = aci.GetType("System.Activities.Presentation.Internal.PropertyEditing.FromExpression.Framework.PropertyInspector.NewItemFactoryTypeModel");

      // If the internal type is not found, propertyinfo stays null and Convert falls back to
      // ToString().
      if (type != null)
        propertyinfo = type.GetProperty("Type", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);      

    }

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      if (value != null)
      {
        if (!Personalization.DeveloperMode && value.GetType() == type && propertyinfo != null)
        {
          if (value.ToString() == "(null)")
            return "Not set";
          var t1 = propertyinfo.GetValue(value) as Type;
          DisplayNameAttribute dna = null;
          if (t1 != null)
            dna = t1.GetCustomAttribute<DisplayNameAttribute>() as DisplayNameAttribute;
          if (dna != null)
            return dna.DisplayName;
        }
        return value.ToString();
      }
      return "";
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }

}
