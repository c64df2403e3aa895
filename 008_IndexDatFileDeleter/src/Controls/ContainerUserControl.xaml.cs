/*
 * A WPF user control that frames content under a title and an optional icon. It registers four
 * dependency properties. The callbacks for Title, Icon and NoIcon copy each new value into the
 * named XAML elements title and image, or adjust title's margin. InnerContent is only stored. The
 * callbacks reach those elements, so they rely on InitializeComponent having run.
 */
using System.Windows;
using System.Windows.Media;

namespace IndexDatFileDeleter.Controls
{
    public partial class ContainerUserControl
    {
        public ContainerUserControl()
        {
            // Creates the named elements title and image that the property callbacks write to.
            InitializeComponent();
        }

        #region Initialize Component

            private static void NoIconCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
            {
                // NoIcon true gives the title a left margin of 15; false gives 50. The 35-pixel
                // difference is the space left for the icon.
                if ((bool)e.NewValue)
                {
                    ((ContainerUserControl)d).title.Margin = new Thickness(15, 15, 0, 0);
                }
                else
                {
                    ((ContainerUserControl)d).title.Margin = new Thickness(50, 15, 0, 0);
                }
            }

            [System.ComponentModel.Category("Common"), System.ComponentModel.Browsable(true)]
            public bool NoIcon
            {
                get
                {
                    return (bool)GetValue(NoIconProperty);
                }
                set
                {
                    SetValue(NoIconProperty, value);
                }
            }
            /// <summary>
            /// No default is given, so the default is false. The callback therefore runs only once
            /// NoIcon first becomes true, or on a later change.
            /// </summary>
            public static DependencyProperty NoIconProperty = DependencyProperty.Register(
                "NoIcon", typeof(bool), typeof(ContainerUserControl),
                new UIPropertyMetadata(NoIconCallback)
            );

            [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Common")]
            public UIElement InnerContent
            {
                get
                {
                    return (UIElement)GetValue(InnerContentProperty);
                }
                set
                {
                    SetValue(InnerContentProperty, value);
                }
            }
            /// <summary>
            /// Registered with no change callback, so setting InnerContent only stores the element
            /// in the property system.
            /// </summary>
            public static DependencyProperty InnerContentProperty = DependencyProperty.Register("InnerContent", typeof(UIElement),
                typeof(ContainerUserControl), new UIPropertyMetadata((PropertyChangedCallback)null)
            );

            /// <summary>
            /// Copies the new title into the title text element as text.
            /// </summary>
            private static void TitleCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
            {
                ((ContainerUserControl)d).title.Text = e.NewValue.ToString();
            }

            [System.ComponentModel.Category("Common"), System.ComponentModel.Browsable(true)]
            public string Title
            {
                get
                {
                    return (string)GetValue(TitleProperty);
                }
                set
                {
                    SetValue(TitleProperty, value);
                }
            }
            /// <summary>
            /// WPF calls TitleCallback only when the value actually changes, so setting the same
            /// title twice updates the text once.
            /// </summary>
            public static DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string),
                typeof(ContainerUserControl), new PropertyMetadata(TitleCallback)
            );

            private static void IconCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
            {
                ((ContainerUserControl)d).image.Source = (ImageSource)e.NewValue;
            }

            [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Common")]
            public ImageSource Icon
            {
                get
                {
                    return (ImageSource)GetValue(IconProperty);
                }
                set
                {
                    SetValue(IconProperty, value);
                }
            }
            public static DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource),
                typeof(ContainerUserControl), new PropertyMetadata(IconCallback)
            );

        #endregion
    }
}
