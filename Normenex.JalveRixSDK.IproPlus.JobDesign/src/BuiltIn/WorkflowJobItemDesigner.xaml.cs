/*
 * Designer for workflow job items that creates its ValidationMessage before the XAML is built and
 * initializes it against itself after the control loads.
 */
using System.Windows;

namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
    /// <summary>
    /// Designer for the WorkflowJobItem job item type.
    /// </summary>
    public partial class WorkflowJobItemDesigner : JobItemDesigner
    {
        /// <summary>
        /// Gets or sets the image control to report validation errors + warnings.
        /// This will be injected deep into the JalveRix job item framework to support
        /// the ValidationMessage markup extension.
        /// </summary>
        public ValidationMessage ValidationMessage { get; set; }

        /// <summary>
        /// Initializes a new instance of the WorkflowJobItemDesigner class.
        /// Called as part of InitializeComponent
        /// </summary>
        public WorkflowJobItemDesigner()
        {
            // Attached in the constructor, so validation setup runs whenever this designer raises
            // Loaded.
            Loaded += OnLoaded;
            // Assigned ahead of InitializeComponent so the property is not null while the XAML
            // that may refer to it is being built.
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
            // Initialization waits for load and passes this designer and the property's name as
            // text.
            ValidationMessage.Init(this, "ValidationMessage");
        }
    }
}
