/*
 * Code-behind for a WPF resource dictionary, paired through x:Class with its XAML so the resources
 * can be created in code.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign
{
    using System.Windows;

    /// <summary>
    /// Interaction logic for PropertyEditorResources.xaml
    /// </summary>
    public partial class PropertyEditorResources
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyEditorResources"/> class.
        /// </summary>
        public PropertyEditorResources()
        {
            // The XAML-generated InitializeComponent loads the markup; skipping it leaves this
            // dictionary without the resources the XAML declares.
            this.InitializeComponent();
        }

        #endregion
    }
}
