/*
 * The designers the job items name. DynamicJobItemDesigner and
 * TestJobItemDesigner show an item with the common job item look; JobSequenceDesigner shows a job
 * as a drop list of its activities. ValidationMessage is the error sign a designer shows: Init
 * binds it to the designer's activity and shows it, with the validation messages as its tool tip,
 * whenever a property of that activity changes and validation reports errors or warnings.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
    using System;
    using System.Activities;
    using System.Activities.Presentation;
    using System.Activities.Validation;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Interop;
    using System.Windows.Media.Imaging;

    public class DynamicJobItemDesigner : JobItemDesigner
    {
    }

    public class TestJobItemDesigner : JobItemDesigner
    {
    }

    public class JobSequenceDesigner : ActivityDesigner
    {
        public JobSequenceDesigner()
        {
            WorkflowItemsPresenter presenter = new WorkflowItemsPresenter();
            presenter.HintText = "Drop job items here";
            presenter.SetBinding(WorkflowItemsPresenter.ItemsProperty, new Binding("ModelItem.Activities") { Source = this });
            this.Content = presenter;
        }
    }

    public class ValidationMessage : Image
    {
        private ActivityDesigner designer;

        public ValidationMessage()
        {
            this.Width = 16;
            this.Height = 16;
            this.Visibility = Visibility.Collapsed;
            this.Source = Imaging.CreateBitmapSourceFromHIcon(System.Drawing.SystemIcons.Warning.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }

        /// <summary>
        /// Binds the sign to designer's activity. name is the designer property that holds the
        /// sign; it is the sign's Name in the designer.
        /// </summary>
        public void Init(ActivityDesigner designer, string name)
        {
            this.designer = designer;
            this.Name = name;
            if (designer.ModelItem != null)
            {
                designer.ModelItem.PropertyChanged -= this.OnPropertyChanged;
                designer.ModelItem.PropertyChanged += this.OnPropertyChanged;
            }
            this.Update();
        }

        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.Update();
        }

        private void Update()
        {
            Activity activity = this.designer == null || this.designer.ModelItem == null ? null : this.designer.ModelItem.GetCurrentValue() as Activity;
            if (activity == null)
                return;
            ValidationResults results = ActivityValidationServices.Validate(activity);
            string text = string.Join(Environment.NewLine, results.Errors.Concat(results.Warnings).Select(error => error.Message));
            this.ToolTip = text;
            this.Visibility = string.IsNullOrEmpty(text) ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
