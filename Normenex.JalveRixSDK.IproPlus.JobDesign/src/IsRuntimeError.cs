/*
 * Converts a list of RuntimeError, or a designer model item wrapping one, into whether the list
 * has any entries.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign
{
    using System;
    using System.Activities.Presentation.Model;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    class IsRuntimeError : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var result = false;
            if (value != null && value is ModelItem)
            {
                value = (value as ModelItem).GetCurrentValue();
            }
            // A null value or a value of another type fails this test and gives null. The bool is
            // then converted to targetType, and a failed conversion also gives null.
            if (value is List<RuntimeError>)
            {
                result = (value as List<RuntimeError>).Count != 0;
            }
            else return null;
            try
            {
                return System.Convert.ChangeType(result, targetType);
            }
            catch
            {
                return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
