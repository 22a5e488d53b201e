/*
 * The two kinds of text the script properties hold (XML and C#) with
 * their file extension and dialog filter, and TextView, the dialog that shows a PersistText's text
 * box with buttons to load, save or edit the text in the external editor, and OK/Cancel.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
    using System;
    using System.Windows.Forms;
    using Normenex.JalveRix.CSDK.IproPlus.JobDesign;

    /// <summary>
    /// Pairs a text with the .xml extension and an XML file dialog filter; it adds nothing else to
    /// PersistText.
    /// </summary>
    public class XMLPersistText : PersistText
    {
        public XMLPersistText(string Text, bool Editable)
            : base(Text, Editable)
        {
        }

        public override string Extension
        {
            get { return ".xml"; }
        }

        public override string Filter
        {
            // Label and pattern pairs are separated by '|', the format Windows Forms file dialogs
            // take; the second pair lets any file be chosen.
            get { return "XML files (*.xml)|*.xml|All files (*.*)|*.*"; }
        }
    }

    public class CSharpPersistText : PersistText
    {
        public CSharpPersistText(string Text, bool Editable)
            : base(Text, Editable)
        {
        }

        public override string Extension
        {
            get { return ".cs"; }
        }

        public override string Filter
        {
            get { return "C# files (*.cs)|*.cs|All files (*.*)|*.*"; }
        }
    }

    internal class TextView : Form
    {
        /// <summary>
        /// OK and Load need an editable text, and Edit also needs a nonempty Editor. Save stays
        /// enabled, so a read-only text can still be written out.
        /// </summary>
        public TextView(PersistText persisttext)
        {
            this.PersistText = persisttext;
            this.Width = 800;
            this.Height = 600;
            this.StartPosition = FormStartPosition.CenterParent;

            // With RightToLeft flow the first control added sits at the right edge, so from left
            // to right the buttons read Load, Save, Edit, OK, Cancel.
            FlowLayoutPanel buttons = new FlowLayoutPanel() { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button ok = new Button() { Text = "OK", DialogResult = DialogResult.OK, Enabled = persisttext.Editable };
            Button edit = new Button() { Text = "Edit...", Enabled = persisttext.Editable && !string.IsNullOrEmpty(persisttext.Editor) };
            Button save = new Button() { Text = "Save..." };
            Button load = new Button() { Text = "Load...", Enabled = persisttext.Editable };
            // Each action goes through Run, so an exception from the PersistText becomes a message
            // box instead of leaving the click handler.
            edit.Click += (sender, e) => this.Run(persisttext.Edit);
            save.Click += (sender, e) => this.Run(persisttext.Save);
            load.Click += (sender, e) => this.Run(persisttext.Load);
            buttons.Controls.AddRange(new Control[] { cancel, ok, edit, save, load });

            // BeginInvoke queues the change onto the form's thread, so the event may be raised
            // from another thread. OK stays disabled while an external edit runs.
            persisttext.Editing += (editing) => this.BeginInvoke(new Action(() => { ok.Enabled = persisttext.Editable && !editing; }));

            Control control = persisttext.Control;
            control.Dock = DockStyle.Fill;
            // The fill control is added before the bottom panel, so docking gives the panel its
            // strip first and the text takes only the rest.
            this.Controls.Add(control);
            this.Controls.Add(buttons);
            this.AcceptButton = ok;
            this.CancelButton = cancel;
            // CancelEdit runs however the dialog closes: by OK, by Cancel or by the close box.
            this.FormClosed += (sender, e) => persisttext.CancelEdit();
        }

        public PersistText PersistText { get; private set; }

        private void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                // The error is not rethrown. The message box is owned by the dialog and titled
                // with its caption, and the dialog stays open.
                MessageBox.Show(this, e.Message, this.Text);
            }
        }
    }
}
