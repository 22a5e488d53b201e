/*
 * Gives each job item's designer a default look. After the template is applied, it finds the
 * drag-handle border and a rectangle spanning four grid rows and exposes both as dependency
 * properties. When no style is set yet, it then applies DefaultJobItemDesignerStyle from its
 * merged resources.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign
{
    using System.Activities.Presentation;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Shapes;

    public class JobItemDesigner : ActivityDesigner
    {
        public static readonly DependencyProperty ShapeBorderProperty;
        public static readonly DependencyProperty ShapeRectangleProperty;

        static JobItemDesigner()
        {
            ShapeBorderProperty = DependencyProperty.Register("ShapeBorder", typeof(Border), typeof(JobItemDesigner));
            ShapeRectangleProperty = DependencyProperty.Register("ShapeRectangle", typeof(Rectangle),
              typeof(JobItemDesigner));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            this.ShapeBorder = DragHandle as Border;
            this.ShapeRectangle = FindRectangle(this);

            // Both parts must be found and Style must still be unset. Otherwise the method stops
            // here, so a designer that already has a style keeps it.
            if (Style != null || ShapeBorder == null || ShapeRectangle == null)
            {
                return;
            }

            bool resourceAlreadyLoaded = true;
            foreach (var merged in Resources.MergedDictionaries)
            {
                if (merged is PropertyEditorResources)
                {
                    resourceAlreadyLoaded = false;
                    break;
                }
            }
            if (resourceAlreadyLoaded)
            {
                Resources.MergedDictionaries.Add(new PropertyEditorResources());
            }
            // Looks the key up in this designer's resources, including merged dictionaries; if the
            // key is absent, Style is set to null.
            Style = Resources["DefaultJobItemDesignerStyle"] as Style;
        }

        #region Functions

        /// <summary>
        /// Depth-first search in child order: each child is tested before its own subtree, and the
        /// first Rectangle whose Grid.RowSpan is 4 wins. Rectangles without an explicit span have
        /// span 1 and are skipped.
        /// </summary>
        internal Rectangle FindRectangle(DependencyObject parent)
        {
            var count = VisualTreeHelper.GetChildrenCount(parent);
            for (var i = 0; i < count; i++)
            {
                Rectangle result = null;
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child == null) continue;
                result = child as Rectangle;
                if (result != null && Grid.GetRowSpan(result) == 4)
                {
                    return result;
                }
                result = FindRectangle(child);
                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }

        #endregion Functions

        #region Properties

        public Rectangle ShapeRectangle
        {
            get { return (Rectangle)GetValue(ShapeRectangleProperty); }
            set { SetValue(ShapeRectangleProperty, value); }
        }

        public Border ShapeBorder
        {
            get { return (Border)GetValue(ShapeBorderProperty); }
            set { SetValue(ShapeBorderProperty, value); }
        }

        #endregion Properties
    }
}
