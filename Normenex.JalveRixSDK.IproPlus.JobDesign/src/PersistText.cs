/*
 * Holds a piece of text that can be shown in a lazily created Windows Forms text box, loaded from
 * or saved to a file chosen in a dialog, or edited in an external program. Edit writes the text to
 * a temporary file and starts Editor on it. The file is reloaded whenever a watcher sees it
 * written and once more when the program exits; CancelEdit then deletes the file and restores the
 * box. Text reads and writes the box through the synchronization context captured at creation,
 * because watcher and exit events arrive on other threads.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;

    public abstract class PersistText
    {
        protected bool editable;
        protected string text;
        protected Control control = null;

        private string tempfile = null;
        private Process process = null;
        private FileSystemWatcher watcher = null;

        public event Action<bool> Editing;
        public event Action<string> TextChanged;

        /// <summary>
        /// Captured at construction. Text calls Send or Post on it whenever a text box exists, so
        /// the object must be created on a thread that has a context, such as the UI thread.
        /// </summary>
        private SynchronizationContext synchronizationcontext = SynchronizationContext.Current;

        public PersistText(string Text, bool Editable)
        {
            this.editable = Editable;
            this.text = Text;
        }

        public bool Editable
        {
            get
            {
                return this.editable;
            }
        }

        public abstract string Extension { get; }

        public abstract string Filter { get; }

        /// <summary>
        /// Stores the box in control as well as returning it. The box is read-only unless the text
        /// is editable.
        /// </summary>
        protected virtual Control CreateControl()
        {
            TextBox textbox = new TextBox();
            textbox.AcceptsReturn = true;
            textbox.AcceptsTab = true;
            textbox.Multiline = true;
            textbox.ScrollBars = ScrollBars.Both;
            textbox.WordWrap = false;

            textbox.ReadOnly = !this.editable;
            textbox.Text = this.text;

            this.control = textbox;
            return this.control;
        }

        public virtual Control Control
        {
            get
            {
                if (this.control != null)
                    return this.control;
                this.control = this.CreateControl();
                return this.control;
            }
        }

        public virtual string Text
        {
            // For editable text, the box's current content is first copied into text,
            // synchronously on the captured context, so the getter returns what the user has
            // typed.
            get
            {
                if (this.editable)
                {
                    TextBox textbox = this.control as TextBox;
                    if (textbox != null)
                    {
                        this.synchronizationcontext.Send(
                            new SendOrPostCallback(
                                (object obj) =>
                                {
                                    this.text = textbox.Text;
                                }), null);
                    }
                }
                return this.text;
            }
            // Only editable instances accept the value, and the box is updated asynchronously
            // through Post. TextChanged fires in either case; when the text is not editable, it
            // carries the unchanged text.
            protected set
            {
                if (this.editable)
                {
                    this.text = value;
                    TextBox textbox = this.control as TextBox;
                    if (textbox != null)
                    {
                        this.synchronizationcontext.Post(
                            new SendOrPostCallback(
                                (object obj) =>
                                {
                                    textbox.Text = this.text;
                                }), null);
                    }
                }
                if (this.TextChanged != null)
                {
                    this.TextChanged(this.text);
                }
            }
        }

        /// <summary>
        /// Reloads the temp file if it still exists. Errors are shown only when Message is true,
        /// which is the editor-exit path. Reloads triggered by the watcher ignore errors, and a
        /// later write or the exit tries again.
        /// </summary>
        private void OnFileChanged(bool Message)
        {
            if (!string.IsNullOrEmpty(this.tempfile) && File.Exists(this.tempfile))
            {
                try
                {
                    this.Load(this.tempfile);
                }
                catch (Exception e)
                {
                    if (Message)
                    {
                        MessageBox.Show(e.Message);
                    }
                }
            }
        }

        private void OnFileChanged(object sender, FileSystemEventArgs e)
        {
            this.OnFileChanged(false);
        }

        public string Editor { get; set; }

        /// <summary>
        /// Does nothing when the dialog is cancelled.
        /// </summary>
        public void Load()
        {
            string filename;
            if (!this.GetOpenFileName(this.Filter, out filename))
                return;
            this.Load(filename);
        }

        /// <summary>
        /// Does nothing when the dialog is cancelled.
        /// </summary>
        public void Save()
        {
            string filename;
            if (!this.GetSaveFileName(this.Filter, out filename))
                return;
            this.Save(filename);
        }


        /// <summary>
        /// Goes through the Text setter, so it raises TextChanged and updates the box.
        /// </summary>
        public virtual void Load(string filename)
        {
            this.Text = File.ReadAllText(filename);
        }

        public virtual void Save(string filename)
        {
            File.WriteAllText(filename, this.Text);
        }

        public bool GetOpenFileName(string Filter, out string FileName)
        {
            FileName = null;
            FileDialog dialog = new OpenFileDialog();
            dialog.Filter = Filter;
            if (dialog.ShowDialog() != DialogResult.OK)
                return false;
            FileName = dialog.FileName;
            return true;
        }

        public bool GetSaveFileName(string Filter, out string FileName)
        {
            FileName = null;
            FileDialog dialog = new SaveFileDialog();
            dialog.Filter = Filter;
            if (dialog.ShowDialog() != DialogResult.OK)
                return false;
            FileName = dialog.FileName;
            return true;
        }

        /// <summary>
        /// Reloads before CancelEdit, because CancelEdit deletes the temp file.
        /// </summary>
        private void OnProcessProcessExited(object sender, EventArgs e)
        {
            this.OnFileChanged(true);
            this.synchronizationcontext.Post(
                new SendOrPostCallback(
                    (object obj) =>
                    {
                        this.CancelEdit();
                    }), null);
        }

        /// <summary>
        /// Ends any earlier session first. The temp name is a new GUID plus Extension in the temp
        /// folder. Events are wired before the HasExited check, so an editor that quits at once is
        /// cleaned up and reported as an exception. Any other failure also runs CancelEdit before
        /// being rethrown.
        /// </summary>
        public void Edit()
        {
            this.CancelEdit();
            try
            {
                this.tempfile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + this.Extension);
                this.Save(this.tempfile);

                this.process = Process.Start(this.Editor, this.tempfile);
                this.process.Exited += new EventHandler(this.OnProcessProcessExited);
                this.process.EnableRaisingEvents = true;

                this.watcher = new FileSystemWatcher();
                // Only last-write changes to this one file raise Changed.
                this.watcher.NotifyFilter = NotifyFilters.LastWrite;
                this.watcher.Path = Path.GetDirectoryName(this.tempfile);
                this.watcher.Filter = Path.GetFileName(this.tempfile);
                this.watcher.Changed += new FileSystemEventHandler(this.OnFileChanged);
                this.watcher.EnableRaisingEvents = true;

                // The box stays read-only while the external editor holds the text.
                TextBox textbox = this.control as TextBox;
                if (textbox != null)
                {
                    textbox.ReadOnly = true;
                }
                if (this.Editing != null)
                {
                    this.Editing(true);
                }
                if (this.process == null || this.process.HasExited)
                {
                    this.CancelEdit();
                    throw new Exception("Can't start appropriate editor!");
                }
            }
            catch (Exception e)
            {
                this.CancelEdit();
                throw e;
            }
        }

        /// <summary>
        /// Works even when no session is active, since each step checks for null or a missing file.
        /// It unhooks and disposes the process and watcher, deletes the temp file, restores the
        /// box's read-only state and raises Editing(false).
        /// </summary>
        public void CancelEdit()
        {
            if (this.process != null)
            {
                this.process.Exited -= OnProcessProcessExited;
                this.process.Dispose();
                this.process = null;
            }
            if (this.watcher != null)
            {
                this.watcher.Changed -= OnFileChanged;
                this.watcher.Dispose();
                this.watcher = null;
            }
            if (!string.IsNullOrEmpty(this.tempfile) && File.Exists(this.tempfile))
            {
                File.Delete(this.tempfile);
            }
            this.tempfile = null;
            TextBox textbox = this.control as TextBox;
            if (textbox != null)
            {
                textbox.ReadOnly = !this.editable;
            }
            if (this.Editing != null)
            {
                this.Editing(false);
            }
        }
    }
}
