/*
 * Converts an ExecutionError, or a designer model item wrapping one, into whether its Error code
 * is nonzero.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign
{
    using System;
    using System.Activities.Presentation.Model;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    class IsExecutionError : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var result = false;
            if (value != null && value is ModelItem)
            {
                value = (value as ModelItem).GetCurrentValue();
            }
            // Only the exact ExecutionError type counts; anything else, including null, gives
            // null. The bool is then changed to targetType, e.g. "True" for string. A target type
            // that a bool cannot convert to also gives null.
            if (value != null && value.GetType() == typeof(ExecutionError))
            {
                result = (value as ExecutionError).Error != 0;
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
