/*
 * Base designer for the job items: it derives from the workflow ActivityDesigner and, once its
 * template is applied, keeps the drag handle as a Border and the first Rectangle spanning four
 * grid rows in two dependency properties, then applies the DefaultJobItemDesigner style from its
 * resources. Watch is a bool dependency property whose default is false and whose change callback
 * is registered in its metadata. The validation-aware designers derive from this class and supply
 * their own XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
    using System.Linq;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;

    using Normenex.JalveRix.CSDK.IproPlus.JobService;

    /// <summary>
    /// This control skins the rendering of the workflow step as well as controls editing operations of the bound properties
    /// </summary>
    public class JobItemDesigner : System.Activities.Presentation.ActivityDesigner
    {
        /// <summary>Property for the shape border</summary>
        public static readonly DependencyProperty ShapeBorderProperty
            = DependencyProperty.Register("ShapeBorder", typeof(System.Windows.Controls.Border), typeof(JobItemDesigner));

        /// <summary>Property for the shape itself</summary>
        public static readonly DependencyProperty ShapeRectangleProperty
            = DependencyProperty.Register("ShapeRectangle", typeof(System.Windows.Shapes.Rectangle), typeof(JobItemDesigner));

        /// <summary>
        /// Designer property used to track the watchdog status
        /// </summary>
        public static readonly System.Windows.DependencyProperty WatchProperty =
            System.Windows.DependencyProperty.Register(
                "Watch",
                typeof(bool),
                typeof(JobItemDesigner),
                new System.Windows.FrameworkPropertyMetadata(false, OnWatchChanged));

        /// <summary>
        /// Called when the bound property changes.
        /// </summary>
        /// <param name="d">Owner of the property</param>
        /// <param name="e">Old and new values</param>
        static private void OnWatchChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Initializes a new instance of the JobItemDesigner class.
        /// Called from the derived class when the framework is ready to work.
        /// </summary>
        public JobItemDesigner()
        {
        }

        /// <summary>
        /// Get the keystone pieces of the user shell rendering and then wire in the diagram behavior.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The base template handling runs first, so the parts read below come from the applied
            // template.
            base.OnApplyTemplate();

            // Locate the drag handle border and the shape
            ShapeBorder = DragHandle as Border;
            // Both lookups can leave null: the drag handle is kept only if it is a Border, and the
            // search returns null when no matching rectangle exists.
            ShapeRectangle = FindRectangle(this);

            // Set the styles to be used by the shell
            this.Style = Resources["DefaultJobItemDesigner"] as Style;
        }

        /// <summary>
        /// Search the tree from this parent downward and locate the shape.
        /// </summary>
        /// <param name="parent">Starting point for the search</param>
        /// <returns>The first instance of the shape to be found.</returns>
        private Rectangle FindRectangle(DependencyObject parent)
        {
            // Depth-first search in child order: each child is tested itself, then its whole
            // subtree is searched before the next sibling, so the first match in that order wins.
            int childCount = VisualTreeHelper.GetChildrenCount(parent);

            for (int i = 0; i < childCount; i++)
            {
                Rectangle shape = null;

                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child == null)
                {
                    continue;
                }

                shape = child as Rectangle;
                // Only a Rectangle whose Grid.RowSpan is 4 matches; any other element, including a
                // Rectangle with another span, is searched through instead.
                if ((shape != null) && (Grid.GetRowSpan(shape) == 4))
                {
                    return shape;
                }

                shape = FindRectangle(child);
                if (shape != null)
                {
                    return shape;
                }
            }

            // Reached when neither the children nor any of their descendants matched, including a
            // parent with no children at all.
            return null;
        }

        /// <summary>
        /// Wrapper over ShapeRectangleProperty; reads null until OnApplyTemplate stores a
        /// rectangle.
        /// </summary>
        public Rectangle ShapeRectangle
        {
            get
            {
                return GetValue(ShapeRectangleProperty) as Rectangle;
            }

            set
            {
                SetValue(ShapeRectangleProperty, value);
            }
        }

        /// <summary>
        /// Wrapper over ShapeBorderProperty; reads null until OnApplyTemplate stores the drag
        /// handle, or if that handle is not a Border.
        /// </summary>
        public Border ShapeBorder
        {
            get
            {
                return GetValue(ShapeBorderProperty) as Border;
            }

            set
            {
                SetValue(ShapeBorderProperty, value);
            }
        }

        /// <summary>
        /// Get/Set watchdog status
        /// </summary>
        public bool Watch
        {
            get
            {
                // The registered default is false, so an unset Watch reads as false rather than
                // failing the cast.
                return (bool)GetValue(WatchProperty);
            }

            set
            {
                // Going through SetValue means a change in value runs the OnWatchChanged callback
                // registered in the metadata.
                SetValue(WatchProperty, value);
            }
        }
    }
}
