/*
 * ConverterTypeModeAttribute chooses which converters (image, text or
 * all) a converter name property offers; ConverterNameConverter shows a converter name as its
 * display name (the name itself in developer mode or when the converter is unknown) and reads a
 * display name back.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;
    using Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK;

    [AttributeUsage(AttributeTargets.Property)]
    internal class ConverterTypeModeAttribute : Attribute
    {
        public ConverterTypeModeAttribute(ConverterType mode)
        {
            this.Mode = mode;
        }

        public ConverterType Mode { get; private set; }
    }

    internal class ConverterNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string name = value as string;
            string displayname;
            if (name == null || Personalization.DeveloperMode || !CSDK.Properties.ConverterMapAll.TryGetValue(name, out displayname))
                return name ?? "";
            return displayname;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string displayname = value as string;
            if (displayname == null || Personalization.DeveloperMode)
                return displayname;
            foreach (var pair in CSDK.Properties.ConverterMapAll.Where(pair => pair.Value == displayname))
                return pair.Key;
            return displayname;
        }
    }
}
