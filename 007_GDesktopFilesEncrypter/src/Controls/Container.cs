/*
 * Builds a framed WPF panel around whatever content is placed in the control: a background fill, a
 * 33-pixel top bar, a square icon slot holding an image, and a title. Three dependency properties
 * write their values straight into the image and title through change callbacks. OnInitialized
 * then assembles a grid, moves the control's existing Content into a ContentPresenter below the
 * bar, and makes that grid the new Content. Fills and styles are looked up by resource key, so
 * they follow whatever resources are in scope.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GDesktopFilesEncrypter.Controls
{
    public class Container : UserControl
    {
        public static readonly DependencyProperty NoIconProperty =
                  DependencyProperty.Register("NoIcon", typeof(Boolean), typeof(Container),
                  new UIPropertyMetadata(new PropertyChangedCallback(NoIconCallback)));

        /// <summary>
        /// A true value moves the title left to 15 pixels, into the space the icon square would
        /// take. A false value puts it at 40, past the 33-pixel icon slot.
        /// </summary>
        private static void NoIconCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if ((Boolean)e.NewValue)
                (d as Container).title.Margin = new Thickness(15, 5, 0, 0);
            else
                (d as Container).title.Margin = new Thickness(40, 5, 0, 0);
        }

        [Browsable(true)]
        [Category("Common")]
        public bool NoIcon
        {
            get
            {
                return ((bool)(GetValue(NoIconProperty)));
            }

            set
            {
                SetValue(NoIconProperty, value);
            }
        }
        
        // CUSTOM TITLE
         public static readonly DependencyProperty TitleProperty =
                 DependencyProperty.Register("Title", typeof(string), typeof(Container),
                 new PropertyMetadata(new PropertyChangedCallback(TitleCallback)));

        /// <summary>
        /// Runs on each change of Title and copies the new value's text into the title block.
        /// </summary>
        private static void TitleCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as Container).title.Text = e.NewValue.ToString();
        }

        [Browsable(true)]
        [Category("Common")]
        public string Title
        {
            get
            {
                return ((string)(GetValue(TitleProperty)));
            }

            set
            {
                SetValue(TitleProperty, value);
            }
        }

        // CUSTOM ICON
        public static readonly DependencyProperty IconProperty =
                DependencyProperty.Register("Icon", typeof(ImageSource), typeof(Container),
                new PropertyMetadata(new PropertyChangedCallback(IconCallback)));

        /// <summary>
        /// The image element shows exactly the ImageSource that was set, including a cleared one.
        /// </summary>
        private static void IconCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as Container).image.Source = (ImageSource)e.NewValue;
        }
        
        [Browsable(true)]
        [Category("Common")]
        public ImageSource Icon
        {
            get
            {
                return ((ImageSource)(GetValue(IconProperty)));
            }

            set
            {
                SetValue(IconProperty, value);
            }
        }

        public Image image;
        public TextBlock title;

        /// <summary>
        /// The image and title are created here rather than in OnInitialized because property
        /// callbacks can run before OnInitialized and write to these fields.
        /// </summary>
        public Container() {
            image = new Image();
            title = new TextBlock();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            Grid root = new Grid();
            root.Name = "rootGrid";
            root.VerticalAlignment = VerticalAlignment.Stretch;
            root.HorizontalAlignment = HorizontalAlignment.Stretch;

            // Children sharing one Grid cell are drawn in the order they are added, so this fill
            // goes first and sits behind everything else.
            Rectangle background = new Rectangle();
            background.SetResourceReference(System.Windows.Shapes.Shape.FillProperty, "GC_BackgroundGradient");
            root.Children.Add(background);

            Rectangle yellow_topic = new Rectangle();
            yellow_topic.Height = 33;
            yellow_topic.VerticalAlignment = VerticalAlignment.Top;
            yellow_topic.Margin = new Thickness(0);
            yellow_topic.SetResourceReference(System.Windows.Shapes.Shape.FillProperty, "GC_Yellow");
            root.Children.Add(yellow_topic);

            // A black square at the left end of the bar forms the backdrop for the icon image,
            // which is added next and has the same size.
            Rectangle blackIcon = new Rectangle();
            blackIcon.VerticalAlignment = VerticalAlignment.Top;
            blackIcon.HorizontalAlignment = HorizontalAlignment.Left;
            blackIcon.Width = 33;
            blackIcon.Height = 33;
            blackIcon.IsManipulationEnabled = false;
            blackIcon.SetResourceReference(System.Windows.Shapes.Shape.FillProperty, "GC_Black");
            root.Children.Add(blackIcon);

            image.Name = "image";
            image.VerticalAlignment = VerticalAlignment.Top;
            image.HorizontalAlignment = HorizontalAlignment.Left;
            image.Width = 33;
            image.Height = 33;
            image.IsManipulationEnabled = true;
            image.SetResourceReference(FrameworkElement.StyleProperty, "GC_Icon");
            root.Children.Add(image);

            title.Name = "title";
            title.SetResourceReference(Control.StyleProperty, "GC_Topic");
            title.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            title.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            // The default of 40 leaves 7 pixels of space between the 33-pixel icon and the title.
            title.Margin = new Thickness(40, 5, 0, 0);
            root.Children.Add(title);            

            ContentPresenter content = new ContentPresenter();
            // A top margin of 43 is the 33-pixel bar plus a 10-pixel gap, which matches the other
            // three sides.
            content.Margin = new Thickness(10, 43, 10, 10);
            // The user's content must be read before the next step replaces Content. Reading it
            // afterwards would return the grid itself.
            content.Content = this.Content;
            root.Children.Add(content);

            this.Content = root;
        }
    }
}
