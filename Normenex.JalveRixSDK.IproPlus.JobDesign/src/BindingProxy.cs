/*
 * Holds one value in Data. As a Freezable, an instance placed in resources can take part in data
 * binding, so elements that cannot bind to the target directly can read the value from the proxy.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign
{
    using System.Activities.Presentation.View;
    using System.Windows;

    /// <summary>
    /// This class is a workaround to solve the missing datacontext of the context menu issue.
    /// https://blogs.msdn.microsoft.com/jgoldb/2010/06/22/databinding-the-contextmenus-placementtarget/
    /// </summary>
    class BindingProxy : Freezable
    {
        public object Data
        {
            get { return GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Data.  
        // This enables animation, styling, binding, etc...
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Freezable needs this to create copies of the proxy; it returns a new, empty instance.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }
    }
}
