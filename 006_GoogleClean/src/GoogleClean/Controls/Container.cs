/*
 * Wraps whatever content it is given in a framed panel with a background, a 33-pixel top strip
 * holding a square icon slot and a title, and the original content placed below the strip. The
 * child elements are created in the constructor so that property callbacks can write to them at
 * any time. OnInitialized then builds a Grid from them, moves the existing Content into a
 * ContentPresenter and makes the grid the new Content. Title, Icon, IconUserControl,
 * RectBackground and NoIcon pass their values straight on to these child elements, and Icon and
 * IconUserControl each collapse the other's icon slot.
 */
using AbSettings;
using GoogleClean.View;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GoogleClean.Controls
{
    public class Container : UserControl
    {
        /// <summary>
        /// Public child elements, created once per instance in the constructor; the property
        /// callbacks below write to these same objects.
        /// </summary>
        public Image Image;
        public TextBlock TitleTextBlock;
        public Rectangle BlackRect;
        public Rectangle BackgroundRectangle;
        public UserControl ImageUserControl;

        public Container()
        {
            Image = new Image();
            TitleTextBlock = new TextBlock();
            BlackRect = new Rectangle();
            BackgroundRectangle = new Rectangle();
            // The background follows the GC_BackgroundGradient resource until RectBackground is
            // set, because that callback replaces this resource reference with a fixed brush.
            BackgroundRectangle.SetResourceReference(Rectangle.FillProperty, nameof(RcTypes.GC_BackgroundGradient));
            ImageUserControl = new UserControl();
        }

        #region -- Overrides --

        /// <summary>
        /// By the time this runs, Content holds whatever was placed inside the Container, so it can
        /// be moved into the presenter before the grid replaces it.
        /// </summary>
        protected override void OnInitialized(System.EventArgs e)
        {
            base.OnInitialized(e);

            Grid rootGrid = new Grid();
            rootGrid.Name = "rootGrid";
            rootGrid.VerticalAlignment = VerticalAlignment.Stretch;
            rootGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            // Grid children are drawn in the order they are added, so this rectangle sits beneath
            // every later element.
            rootGrid.Children.Add(BackgroundRectangle);

            // Full-width strip with the same 33-pixel height as the icon square, forming the
            // header bar.
            Rectangle yellowRect = new Rectangle();
            yellowRect.Height = 33;
            yellowRect.VerticalAlignment = VerticalAlignment.Top;
            yellowRect.Margin = new Thickness(0);
            yellowRect.SetResourceReference(Rectangle.FillProperty, nameof(RcTypes.GC_Yellow));
            rootGrid.Children.Add(yellowRect);

            // Black 33x33 square at the top left behind the icon; NoIcon collapses it.
            BlackRect.Name = "BlackRect";
            BlackRect.VerticalAlignment = VerticalAlignment.Top;
            BlackRect.HorizontalAlignment = HorizontalAlignment.Left;
            BlackRect.Width = 33;
            BlackRect.Height = 33;
            BlackRect.IsManipulationEnabled = false;
            BlackRect.SetResourceReference(Rectangle.FillProperty, nameof(RcTypes.GC_Black));
            rootGrid.Children.Add(BlackRect);

            // Added after BlackRect, so the image is drawn on top of the black square in the same
            // 33x33 cell.
            Image.Name = "image";
            Image.VerticalAlignment = VerticalAlignment.Top;
            Image.HorizontalAlignment = HorizontalAlignment.Left;
            Image.Width = 33;
            Image.Height = 33;
            Image.IsManipulationEnabled = true;
            Image.SetResourceReference(Image.StyleProperty, nameof(RcTypes.GC_Icon));
            rootGrid.Children.Add(Image);

            // Shares the icon cell with Image and hosts the control given through IconUserControl.
            ImageUserControl.Name = "imageUserControl";
            ImageUserControl.VerticalAlignment = VerticalAlignment.Top;
            ImageUserControl.HorizontalAlignment = HorizontalAlignment.Left;
            ImageUserControl.Width = 33;
            ImageUserControl.Height = 33;
            ImageUserControl.IsManipulationEnabled = true;
            rootGrid.Children.Add(ImageUserControl);

            TitleTextBlock.Name = "title";
            TitleTextBlock.SetResourceReference(TextBlock.StyleProperty, nameof(RcTypes.GC_Topic));
            TitleTextBlock.HorizontalAlignment = HorizontalAlignment.Left;
            TitleTextBlock.VerticalAlignment = VerticalAlignment.Top;
            // The left margin of 40 clears the 33-pixel icon square. The NoIcon callback writes a
            // top margin of 5 in both of its branches, so after NoIcon changes, the top offset is
            // no longer 7.
            TitleTextBlock.Margin = new Thickness(40, 7, 0, 0);
            rootGrid.Children.Add(TitleTextBlock);

            ContentPresenter contentPresenter = new ContentPresenter();
            // A top margin of 43 is the 33-pixel header plus a 10-pixel gap, so the content starts
            // below the strip.
            contentPresenter.Margin = new Thickness(10, 43, 10, 10);
            // Must read Content before the grid is assigned to it; otherwise the presenter would
            // end up holding the grid itself.
            contentPresenter.Content = Content;
            rootGrid.Children.Add(contentPresenter);

            Content = rootGrid;
        }

        #endregion

        #region -- No Icon --

        /// <summary>
        /// True moves the title to a left margin of 15 and collapses the black square; false
        /// restores the left margin of 40 and shows the square. Only BlackRect is hidden here, so
        /// an Icon or IconUserControl that is set stays visible.
        /// </summary>
        public static readonly DependencyProperty NoIconProperty = DependencyProperty.Register(nameof(NoIcon), typeof(bool), typeof(Container), new UIPropertyMetadata(NoIconCallback));
        private static void NoIconCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                ((Container)d).TitleTextBlock.Margin = new Thickness(15, 5, 0, 0);
                ((Container)d).BlackRect.Visibility = Visibility.Collapsed;
            }
            else
            {
                ((Container)d).TitleTextBlock.Margin = new Thickness(40, 5, 0, 0);
                ((Container)d).BlackRect.Visibility = Visibility.Visible;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Common")]
        public bool NoIcon
        {
            get => (bool)GetValue(NoIconProperty);
            set => SetValue(NoIconProperty, value);
        }

        #endregion

        #region -- Title --

        /// <summary>
        /// Forwards the value to the title text; a null value clears the text through the
        /// null-conditional ToString.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(nameof(Title), typeof(string), typeof(Container), new PropertyMetadata(TitleCallback));
        private static void TitleCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Container)d).TitleTextBlock.Text = e.NewValue?.ToString();
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Common")]
        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        #endregion

        #region -- Icon --

        /// <summary>
        /// Sets the image source and collapses the user-control icon slot. If IconUserControl is
        /// set afterwards, that callback collapses Image but does not make this slot visible again.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register(nameof(Icon), typeof(ImageSource), typeof(Container), new PropertyMetadata(IconCallback));
        private static void IconCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Container)d).Image.Source = (ImageSource)e.NewValue;
            if (((Container)d).ImageUserControl != null)
            {
                ((Container)d).ImageUserControl.Visibility = Visibility.Collapsed;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Common")]
        public ImageSource Icon
        {
            get => (ImageSource)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        #endregion

        #region -- Rect Background --

        /// <summary>
        /// Assigning Fill directly replaces the GC_BackgroundGradient resource reference set in the
        /// constructor.
        /// </summary>
        public static readonly DependencyProperty RectBackgroundProperty = DependencyProperty.Register(nameof(RectBackground), typeof(Brush), typeof(Container), new PropertyMetadata(RectBackgroundCallback));
        private static void RectBackgroundCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Container)d).BackgroundRectangle.Fill = (Brush)e.NewValue;
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Common")]
        public Brush RectBackground
        {
            get => (Brush)GetValue(RectBackgroundProperty);
            set => SetValue(RectBackgroundProperty, value);
        }

        #endregion

        #region -- Icon User Control --

        /// <summary>
        /// Places the given control inside ImageUserControl and collapses the Image element, which
        /// is the reverse of what the Icon callback does.
        /// </summary>
        public static readonly DependencyProperty IconUserControlProperty = DependencyProperty.Register(nameof(IconUserControl), typeof(UserControl), typeof(Container), new PropertyMetadata(IconUserControlCallback));
        private static void IconUserControlCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Container)d).ImageUserControl.Content = (UserControl)e.NewValue;
            if (((Container)d).Image != null)
            {
                ((Container)d).Image.Visibility = Visibility.Collapsed;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Common")]
        public UserControl IconUserControl
        {
            get => (UserControl)GetValue(IconUserControlProperty);
            set => SetValue(IconUserControlProperty, value);
        }

        #endregion
    }
}
