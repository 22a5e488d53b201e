/*
 * A job item designer that creates its ValidationMessage before the XAML is built and then
 * initializes it against this designer once the control has loaded.
 */
using System.Windows;

namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
    /// <summary>
    /// Designer for the CollectionBasedJobItem job item type.
    /// </summary>
    public partial class CollectionBasedJobItemDesigner : JobItemDesigner
    {
        /// <summary>
        /// Gets or sets the image control to report validation errors + warnings.
        /// This will be injected deep into the JalveRix job item framework to support
        /// the ValidationMessage markup extension.
        /// </summary>
        public ValidationMessage ValidationMessage { get; set; }

        /// <summary>
        /// Initializes a new instance of the CollectionBasedJobItemDesigner class.
        /// Called as part of InitializeComponent
        /// </summary>
        public CollectionBasedJobItemDesigner()
        {
            // The handler is attached in the constructor, so validation setup runs on each Loaded
            // event this designer raises.
            Loaded += OnLoaded;
            // Created before InitializeComponent so the property already holds an object while the
            // XAML, which may refer to it, is being built.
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
            // Setup waits until load and passes this designer together with the property's name as
            // text.
            ValidationMessage.Init(this, "ValidationMessage");
        }
    }
}
