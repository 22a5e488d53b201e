/*
 * Lets the user edit a bound string in a modal XML or C# script dialog and writes the result back.
 * On a button click or a double-click, the handler finds the ModelItem behind the Text binding and
 * stops if the design is read-only. It then reads a TextTypeAttribute from the bound property,
 * which picks the persistence class, the editor from settings and the caption. Text changes only
 * when the dialog returns OK. GetAttribute and the click handler resolve the same binding, so both
 * need Text bound to a ModelItem property.
 */
using System;
using System.Activities.Presentation;
using System.Activities.Presentation.Hosting;
using System.Activities.Presentation.Model;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.Properties;

namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
    /// <summary>
    /// Interaction logic for TextPropertyEditor.xaml
    /// </summary>
    internal partial class TextPropertyEditor : UserControl
    {
        #region Dependency Properties

        /// <summary>
        /// Besides holding the displayed value, the binding on this property is how the control
        /// finds the model item and property it edits.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text", typeof(string), typeof(TextPropertyEditor));
        #endregion

        #region Constructor

        public TextPropertyEditor()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Properties
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Looks up the CLR property named by the binding's resolved source property on the
        /// ModelItem's type and returns the requested attribute from it. Returns null when Text is
        /// unbound or its source is not a ModelItem.
        /// </summary>
        private Attribute GetAttribute(Type type)
        {
            ModelItem modelItem = null;
            BindingExpression bindingExpression = GetBindingExpression(TextProperty);
            if (bindingExpression != null)
            {
                modelItem = bindingExpression.ResolvedSource as ModelItem;
            }
            if (modelItem != null)
            {
                return Attribute.GetCustomAttribute(modelItem.ItemType.GetProperty(bindingExpression.ResolvedSourcePropertyName), type);
            }
            return null;
        }

        private void OnButtonClick(object sender, RoutedEventArgs e)
        {
            ModelItem modelItem = null;
            BindingExpression bindingExpression = GetBindingExpression(TextProperty);
            if (bindingExpression != null)
            {
                modelItem = bindingExpression.ResolvedSource as ModelItem;
            }

            if (modelItem != null)
            {
                EditingContext context = ModelItemExtensions.GetEditingContext(modelItem);
                // A read-only design ends the handler before any attribute lookup or dialog.
                if (context != null && context.Items.GetValue<ReadOnlyState>().IsReadOnly)
                    return;
            }

            TextTypeAttribute textTypeAttribute = GetAttribute(typeof(TextTypeAttribute)) as TextTypeAttribute;
            // Without a TextTypeAttribute on the bound property there is no text kind to choose,
            // so no dialog opens.
            if (textTypeAttribute == null)
            {
                return;
            }
            string text = Text;
            if (!string.IsNullOrEmpty(text))
            {
                text = (String)text.Clone();
            }
            Normenex.JalveRix.CSDK.IproPlus.JobDesign.PersistText pt = null;
            string caption = null;
            // Each text kind pairs its persistence class with the editor stored in application
            // settings and a dialog caption.
            switch (textTypeAttribute.TextType)
            {
                case TextType.XML:
                    pt = new XMLPersistText(text, true);
                    pt.Editor = Settings.Default.XMLEditor;
                    caption = "XML Script";
                    break;
                case TextType.CSharp:
                    pt = new CSharpPersistText(text, true);
                    pt.Editor = Settings.Default.CSEditor;
                    caption = "C# Script";
                    break;
            }
            using (TextView textView = new TextView(pt))
            {
                textView.Text = caption;

                System.Windows.Forms.DialogResult res = textView.ShowDialog();
                // Cancel or any other non-OK result leaves Text unchanged.
                if (res != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                this.Text = textView.PersistText.Text;
            }
        }
        #endregion
    }
}
