/*
 * Designer for scripted job items that creates its ValidationMessage before the XAML is built and
 * initializes it against itself when the control loads.
 */
using System.Windows;

namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
    /// <summary>
    /// Designer for the ScriptedJobItem job item type.
    /// </summary>
    public partial class ScriptedJobItemDesigner : JobItemDesigner
    {
        /// <summary>
        /// Gets or sets the image control to report validation errors + warnings.
        /// This will be injected deep into the JalveRix job item framework to support
        /// the ValidationMessage markup extension.
        /// </summary>
        public ValidationMessage ValidationMessage { get; set; }

        /// <summary>
        /// Initializes a new instance of the ScriptedJobItemDesigner class.
        /// Called as part of InitializeComponent
        /// </summary>
        public ScriptedJobItemDesigner()
        {
            // Attached in the constructor, so validation setup runs on every Loaded event of this
            // designer.
            Loaded += OnLoaded;
            // Assigned before InitializeComponent so the property already holds an object while
            // the XAML that may use it is being built.
            ValidationMessage = new ValidationMessage();
            InitializeComponent();
        }

        /// <summary>
        /// When this item has been loaded, initialize the validation messaging support
        /// </summary>
        /// <param name="sender">The caller</param>
        /// <param name="e">Eventing parameter about the inbound action</param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Setup waits for load and passes this designer along with the property name as text.
            ValidationMessage.Init(this, "ValidationMessage");
        }
	}
}
