/*
 * The property value editors the job items name in their Editor
 * attributes. Inline editors take their template from PropertyEditorResources; dialog editors
 * open a file dialog (using the property's FileBrowserEditor attribute), a text view of the
 * item's generated or resulting XML, a list of run-time errors, or a collection editor.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign
{
    using System;
    using System.Activities.Presentation.Converters;
    using System.Activities.Presentation.Model;
    using System.Activities.Presentation.PropertyEditing;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using Forms = System.Windows.Forms;
    using Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn;

    /// <summary>
    /// Lookups shared by the editors below: the activity that owns the edited property, an
    /// attribute declared on that property, and an inline template from PropertyEditorResources.
    /// </summary>
    internal static class PropertyValueEditorHelper
    {
        /// <summary>
        /// The activity the edited property belongs to, or null.
        /// </summary>
        internal static ModelItem Owner(PropertyValue propertyValue)
        {
            // The designer's converter maps the property entry to its owning activity. The as cast
            // turns any other result into null, and every caller returns early or goes without the
            // attribute in that case.
            return new ModelPropertyEntryToOwnerActivityConverter().Convert(propertyValue.ParentProperty, typeof(ModelItem), false, null) as ModelItem;
        }

        /// <summary>
        /// Reads T from the CLR property on the owner's type that has the same name as the edited
        /// property. A missing owner gives null, so callers fall back to their defaults.
        /// </summary>
        internal static T Attribute<T>(PropertyValue propertyValue) where T : Attribute
        {
            ModelItem owner = Owner(propertyValue);
            if (owner == null)
                return null;
            return (T)System.Attribute.GetCustomAttribute(owner.ItemType.GetProperty(propertyValue.ParentProperty.PropertyName), typeof(T));
        }

        internal static DataTemplate Template(string key)
        {
            // A new PropertyEditorResources is built on each call. A resource under key that is
            // not a DataTemplate comes back as null.
            return new PropertyEditorResources()[key] as DataTemplate;
        }
    }

    internal class FileNamePropertyValueEditor : DialogPropertyValueEditor
    {
        public FileNamePropertyValueEditor()
        {
            this.InlineEditorTemplate = PropertyValueEditorHelper.Template("StringEditorTemplate");
        }

        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            FileBrowserEditorAttribute attribute = PropertyValueEditorHelper.Attribute<FileBrowserEditorAttribute>(propertyValue);
            // Only an attribute whose Mode is Open gives an open dialog. No attribute, or any
            // other mode, gives a save dialog, and without an attribute there is no filter either.
            Forms.FileDialog dialog = attribute != null && attribute.Mode == FileBrowserEditorMode.Open ? (Forms.FileDialog)new Forms.OpenFileDialog() : new Forms.SaveFileDialog();
            if (attribute != null)
                dialog.Filter = attribute.Filter;
            // The dialog starts at the current value when it is a string.
            dialog.FileName = propertyValue.Value as string;
            // The value changes only on OK; cancelling leaves it as it was.
            if (dialog.ShowDialog() == Forms.DialogResult.OK)
                propertyValue.Value = dialog.FileName;
        }
    }

    internal class JobUploadFilesPropertyValueEditor : DialogPropertyValueEditor
    {
        public JobUploadFilesPropertyValueEditor()
        {
            this.InlineEditorTemplate = PropertyValueEditorHelper.Template("StringEditorTemplate");
        }

        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            FileBrowserEditorAttribute attribute = PropertyValueEditorHelper.Attribute<FileBrowserEditorAttribute>(propertyValue);
            // Always an open dialog, whatever the attribute's Mode, and with no preset file name.
            // The stored value is an UploadFileSelect built from the chosen path, not the path
            // string.
            Forms.OpenFileDialog dialog = new Forms.OpenFileDialog();
            if (attribute != null)
                dialog.Filter = attribute.Filter;
            if (dialog.ShowDialog() == Forms.DialogResult.OK)
                propertyValue.Value = new UploadFileSelect(dialog.FileName);
        }
    }

    /// <summary>
    /// Shows the text behind a property that only displays a label: for InputXML the owner's
    /// InputXMLText, for OutputXML its OutputXMLText. The text cannot be changed.
    /// </summary>
    internal class IndirectTextPropertyValueEditor : DialogPropertyValueEditor
    {
        public IndirectTextPropertyValueEditor()
        {
            this.InlineEditorTemplate = PropertyValueEditorHelper.Template("TextEditorTemplate");
        }

        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            ModelItem owner = PropertyValueEditorHelper.Owner(propertyValue);
            // Without an owner activity the dialog does not open.
            if (owner == null)
                return;
            object item = owner.GetCurrentValue();
            // The text comes from a sibling property named after the edited one plus "Text". For
            // example, InputXML leads to InputXMLText, which JobItemContainer builds from its
            // children. With no such property, or a non-string value, the view gets null text.
            System.Reflection.PropertyInfo property = item.GetType().GetProperty(propertyValue.ParentProperty.PropertyName + "Text");
            string text = property == null ? null : property.GetValue(item) as string;
            // The dialog's result is ignored, so nothing the view does is written back to the
            // property.
            using (TextView view = new TextView(new XMLPersistText(text, false)) { Text = propertyValue.ParentProperty.DisplayName })
                view.ShowDialog();
        }
    }

    internal class ExecutionErrorPropertyValueEditor : PropertyValueEditor
    {
        public ExecutionErrorPropertyValueEditor()
        {
            // Inline only: this editor has no dialog.
            this.InlineEditorTemplate = PropertyValueEditorHelper.Template("ExecutionErrorEditorTemplate");
        }
    }

    internal class ErrorListCollectionPropertyValueEditor : DialogPropertyValueEditor
    {
        public ErrorListCollectionPropertyValueEditor()
        {
            this.InlineEditorTemplate = PropertyValueEditorHelper.Template("ErrorListEditorTemplate");
        }

        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            IEnumerable<RuntimeError> errors = propertyValue.Value as IEnumerable<RuntimeError>;
            // Any value that is not an IEnumerable<RuntimeError> shows an empty box. Each error
            // becomes three lines (What, Where, With), and errors are separated by a blank line.
            // Two errors give a three-line block, a blank line, then another block.
            string text = errors == null ? "" : string.Join(Environment.NewLine + Environment.NewLine,
                errors.Select(error => string.Format("What: {0}\r\nWhere: {1}\r\nWith: {2}", error.What, error.Where, error.With)));
            Forms.MessageBox.Show(text, propertyValue.ParentProperty.DisplayName);
        }
    }

    /// <summary>
    /// Edits a list property in a dialog with the list on the left and the selected entry's
    /// properties on the right; OK stores a new list.
    /// </summary>
    internal class CollectionPropertyValueEditor : DialogPropertyValueEditor
    {
        public CollectionPropertyValueEditor()
        {
            this.InlineEditorTemplate = PropertyValueEditorHelper.Template("CollectionEditorTemplate");
        }

        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            Type listtype = propertyValue.ParentProperty.PropertyType;
            // The property type must be generic with the entry type as its first argument; a
            // List<Foo> edits Foo entries. The dialog works on a new instance of the same list
            // type.
            Type itemtype = listtype.GetGenericArguments()[0];
            IList list = (IList)Activator.CreateInstance(listtype);
            IEnumerable current = propertyValue.Value as IEnumerable;
            if (current != null)
                foreach (object item in current)
                    list.Add(item is ICloneable ? ((ICloneable)item).Clone() : item);

            using (Forms.Form form = new Forms.Form() { Text = propertyValue.ParentProperty.DisplayName, Width = 700, Height = 450 })
            {
                Forms.ListBox listbox = new Forms.ListBox() { Dock = Forms.DockStyle.Left, Width = 250 };
                Forms.PropertyGrid grid = new Forms.PropertyGrid() { Dock = Forms.DockStyle.Fill };
                Forms.FlowLayoutPanel buttons = new Forms.FlowLayoutPanel() { Dock = Forms.DockStyle.Bottom, AutoSize = true, FlowDirection = Forms.FlowDirection.RightToLeft };
                Forms.Button cancel = new Forms.Button() { Text = "Cancel", DialogResult = Forms.DialogResult.Cancel };
                Forms.Button ok = new Forms.Button() { Text = "OK", DialogResult = Forms.DialogResult.OK };
                Forms.Button remove = new Forms.Button() { Text = "Remove" };
                Forms.Button add = new Forms.Button() { Text = "Add" };
                // Rebuilds the list box from the working list and keeps the selection while that
                // entry is still in the list.
                Action refresh = () =>
                {
                    object selected = listbox.SelectedItem;
                    listbox.Items.Clear();
                    foreach (object item in list)
                        listbox.Items.Add(item);
                    if (selected != null && list.Contains(selected))
                        listbox.SelectedItem = selected;
                };
                listbox.SelectedIndexChanged += (sender, e) => grid.SelectedObject = listbox.SelectedItem;
                // Refilling the list box after a grid edit makes the entries show their changed
                // ToString text.
                grid.PropertyValueChanged += (sender, e) => refresh();
                // The entry type needs a parameterless constructor. The new entry is selected,
                // which puts it in the grid through the selection handler.
                add.Click += (sender, e) => { object item = Activator.CreateInstance(itemtype); list.Add(item); refresh(); listbox.SelectedItem = item; };
                remove.Click += (sender, e) => { if (listbox.SelectedItem != null) { list.Remove(listbox.SelectedItem); refresh(); } };
                // With right-to-left flow, the first control added sits rightmost: Cancel, then
                // OK, Remove and Add going left.
                buttons.Controls.AddRange(new Forms.Control[] { cancel, ok, remove, add });
                // The Fill grid is added before the docked list box and button row, so it is laid
                // out last and takes only the space they leave.
                form.Controls.Add(grid);
                form.Controls.Add(listbox);
                form.Controls.Add(buttons);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                refresh();
                // OK replaces the property value with the working list. Cancel drops the list and
                // the entries created by Add.
                if (form.ShowDialog() == Forms.DialogResult.OK)
                    propertyValue.Value = list;
            }
        }
    }

    internal class ConverterNamePropertyValueEditor : PropertyValueEditor
    {
        public ConverterNamePropertyValueEditor()
        {
            this.InlineEditorTemplate = PropertyValueEditorHelper.Template("ConverterNameEditorTemplate");
        }
    }

    /// <summary>
    /// A drop-down of the debuggers ScriptedJobItem found on this machine.
    /// </summary>
    internal class DebuggerPropertyValueEditor : PropertyValueEditor
    {
        public DebuggerPropertyValueEditor()
        {
            FrameworkElementFactory combobox = new FrameworkElementFactory(typeof(ComboBox));
            // The debugger list is read once, when the editor is built, from a new
            // ScriptedJobItem.
            combobox.SetValue(ItemsControl.ItemsSourceProperty, new ScriptedJobItem().Debuggers);
            // The combo box's selection is bound two-way to the Value of the edited property, so
            // picking a debugger stores it.
            combobox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, new System.Windows.Data.Binding("Value") { Mode = System.Windows.Data.BindingMode.TwoWay });
            this.InlineEditorTemplate = new DataTemplate() { VisualTree = combobox };
        }
    }

    /// <summary>
    /// Flags are typed as their comma separated names, which the enum's type converter reads.
    /// </summary>
    internal class FlagPropertyValueEditor<T> : PropertyValueEditor
    {
        public FlagPropertyValueEditor()
        {
            // Editing uses the plain string template; T plays no part in the editor itself.
            this.InlineEditorTemplate = PropertyValueEditorHelper.Template("StringEditorTemplate");
        }
    }

    internal class OverridableFeaturesPropertyValueEditor : DialogPropertyValueEditor
    {
        public OverridableFeaturesPropertyValueEditor()
        {
            this.InlineEditorTemplate = PropertyValueEditorHelper.Template("StringEditorTemplate");
        }

        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            // Only on OK is the view's text written back; closing the view any other way keeps the
            // old value.
            using (TextView view = new TextView(new XMLPersistText(propertyValue.Value as string, true)) { Text = propertyValue.ParentProperty.DisplayName })
                if (view.ShowDialog() == Forms.DialogResult.OK)
                    propertyValue.Value = view.PersistText.Text;
        }
    }
}
