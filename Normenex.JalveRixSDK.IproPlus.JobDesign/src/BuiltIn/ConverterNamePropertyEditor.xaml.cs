/*
 * Fills a drop-down with output converter names when the editor loads, then selects the one held
 * in the bound ConverterName value. On load it follows the ConverterName binding back to the
 * edited activity property and reads that property's ConverterTypeModeAttribute. The attribute's
 * mode chooses which CSDK.Properties converter list to show. Without a binding, or without the
 * attribute, the full list is shown.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Activities.Presentation.Model;
    using System.Activities.Presentation.PropertyEditing;
    using Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK;

    /// <summary>
    /// Interaction logic for ConverterNamePropertyEditor.xaml
    /// </summary>
    internal partial class ConverterNamePropertyEditor : UserControl
    {
        /// <summary>
        /// Registered in the static constructor with no metadata, so its value is null until a
        /// binding supplies one.
        /// </summary>
        public static readonly DependencyProperty ConverterNameProperty;

        static ConverterNamePropertyEditor()
        {
            ConverterNameProperty = DependencyProperty.Register("ConverterName", typeof(string), typeof(ConverterNamePropertyEditor));
        }

        public ConverterNamePropertyEditor()
        {
            InitializeComponent();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Stays All unless either branch below finds the attribute on the bound property.
            ConverterType type = ConverterType.All;
            ConverterTypeModeAttribute attribute = null;
            PropertyValue propertyValue = null;
            ModelItem ownerActivity = null;
            BindingExpression expr = GetBindingExpression(ConverterNamePropertyEditor.ConverterNameProperty);
            if (expr != null)
            {
                // In a property grid the binding's data item is the PropertyValue of the edited
                // property, and its ParentProperty names the property on the activity.
                propertyValue = expr.DataItem as PropertyValue;
            } //end of if (expr != null)
            if (propertyValue != null)
            {
                // The designer's own converter walks from the property entry to the activity
                // ModelItem that owns it.
                ownerActivity = (ModelItem)new System.Activities.Presentation.Converters.ModelPropertyEntryToOwnerActivityConverter().Convert(propertyValue.ParentProperty, typeof(ModelItem), false, null);
                if (ownerActivity != null)
                {
                    // The attribute is read by reflection from the activity's type, so it must sit
                    // on the property with exactly this name.
                    attribute = (ConverterTypeModeAttribute)Attribute.GetCustomAttribute(ownerActivity.ItemType.GetProperty(propertyValue.ParentProperty.PropertyName), typeof(ConverterTypeModeAttribute));
                } //end of inner if (ownerActivity != null)
                if (attribute != null)
                {
                    type = attribute.Mode;
                } //end of inner if (attribute != null)
            } //end of outer if (propertyValue != null)
            else if (expr != null)
            {
                // When bound straight to a ModelItem rather than through a PropertyValue, the
                // source item and its bound property name give the same lookup.
                ownerActivity = expr.ResolvedSource as ModelItem;
                if (ownerActivity != null)
                {
                    attribute = (ConverterTypeModeAttribute)Attribute.GetCustomAttribute(ownerActivity.ItemType.GetProperty(expr.ResolvedSourcePropertyName), typeof(ConverterTypeModeAttribute));
                } //end of inner if (ownerActivity != null)
                if (attribute != null)
                {
                    type = attribute.Mode;
                } //end of inner if (attribute != null)
            } //end of outer else if
            List<string> converters = null;
            switch (type)
            {
                case ConverterType.All:
                    converters = CSDK.Properties.ConverterListAll;
                    break;
                case ConverterType.Image:
                    converters = CSDK.Properties.ConverterListImage;
                    break;
                case ConverterType.Text:
                    converters = CSDK.Properties.ConverterListText;
                    break;
            }

            // The empty first entry lets the user choose no converter.
            string selectedName = ConverterName;
            ComboBox.Items.Clear();
            ComboBox.Items.Add("");

            foreach (string converter in converters)
            {
                ComboBox.Items.Add(converter);
            } //end of foreach (string converter in converters)

            // Selection matches by string value, so a null name or one missing from the chosen
            // list leaves nothing selected.
            ComboBox.SelectedItem = selectedName;
        } //end of OnLoaded

        /// <summary>
        /// Bindings set the dependency property directly and bypass this accessor.
        /// </summary>
        public string ConverterName
        {
            get { return (string)GetValue(ConverterNameProperty); }
            set { SetValue(ConverterNameProperty, value); }
        }
    }
}
