/*
 * One-way binding converter that reports whether a bound string is null or empty, converted to the
 * binding's target type.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
  internal class StringIsNullOrEmpty : IValueConverter
  {
    public object Convert(
      object value, 
      Type targetType, 
      object parameter, 
      CultureInfo culture)
    {
      bool result = false;
      if (value == null || value is String)
        result = string.IsNullOrEmpty(value as string);
      else
        return null;

      try
      {
        // ChangeType gives true/false for a bool target or "True"/"False" for a string target; a
        // target it cannot reach yields null, as does any non-string value.
        return System.Convert.ChangeType(result, targetType);
      }
      catch
      {
        return null;
      }
    }

    public object ConvertBack(
      object value, 
      Type targetType, 
      object parameter, 
      CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}
