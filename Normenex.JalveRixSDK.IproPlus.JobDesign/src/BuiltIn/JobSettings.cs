/*
 * The settings dialog of the job designer. It shows the application
 * settings in a property grid; OK keeps the changes (the caller saves them), Cancel drops them
 * (the caller reloads the settings).
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
    using System.Windows.Forms;

    internal class JobSettings : Form
    {
        public JobSettings()
        {
            this.Text = "Job Settings";
            this.Width = 600;
            this.Height = 500;
            this.StartPosition = FormStartPosition.CenterParent;

            PropertyGrid grid = new PropertyGrid() { Dock = DockStyle.Fill, SelectedObject = Properties.Settings.Default };
            FlowLayoutPanel buttons = new FlowLayoutPanel() { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button ok = new Button() { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            this.Controls.Add(grid);
            this.Controls.Add(buttons);
            this.AcceptButton = ok;
            this.CancelButton = cancel;
        }
    }
}
