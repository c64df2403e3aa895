/*
 * Shows a titled panel with an icon, a status line and arbitrary inner content, each set through a
 * dependency property. Each property's change callback copies the new value straight into one
 * named element from the XAML (ContentPresenter, Label, StatusLabel, Image). Those elements
 * therefore change only when a property gets a new value, and until then they show whatever the
 * XAML gives them.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GoogleRadar.Controls
{
  /// <summary>
  ///   Логика взаимодействия для BrowserUserControl.
  /// </summary>
  public partial class BrowserUserControl : UserControl
  {
    #region InnerContent
    public static readonly DependencyProperty InnerContentProperty =
      DependencyProperty.Register("InnerContent", typeof(UIElement), typeof(BrowserUserControl), new UIPropertyMetadata(InnerContentCallback));


    /// <summary>
    /// A UIElement can have only one visual parent, so an element passed here must not already sit
    /// elsewhere in a tree.
    /// </summary>
    private static void InnerContentCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((BrowserUserControl)d).ContentPresenter.Content = e.NewValue;
    }
    /// <summary>
    /// Browsable and Category list the property under Common in the designer's property grid.
    /// </summary>
    [Browsable(true)]
    [Category("Common")]
    public UIElement InnerContent
    {
      get { return (UIElement)GetValue(InnerContentProperty); }
      set { SetValue(InnerContentProperty, value); }
    }
    #endregion

    #region Title
    public static readonly DependencyProperty TitleProperty =
      DependencyProperty.Register("Title", typeof(string), typeof(BrowserUserControl), new PropertyMetadata(TitleCallback));

    /// <summary>
    /// The null-conditional call lets Title be cleared: null leaves the label empty rather than
    /// throwing.
    /// </summary>
    private static void TitleCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((BrowserUserControl)d).Label.Content = e.NewValue?.ToString();
    }
    [Browsable(true)]
    [Category("Common")]
    public string Title
    {
      get { return ((string)GetValue(TitleProperty)); }
      set { SetValue(TitleProperty, value); }
    }
    #endregion

    #region Status
    public static readonly DependencyProperty StatusProperty =
      DependencyProperty.Register("Status", typeof(string), typeof(BrowserUserControl), new PropertyMetadata(StatusCallback));

    private static void StatusCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((BrowserUserControl)d).StatusLabel.Content = e.NewValue?.ToString();
    }

    [Browsable(true)]
    [Category("Common")]
    public string Status
    {
      get { return ((string)GetValue(StatusProperty)); }
      set { SetValue(StatusProperty, value); }
    }
    #endregion

    #region Icon
    public static readonly DependencyProperty IconProperty =
      DependencyProperty.Register("Icon", typeof(ImageSource), typeof(BrowserUserControl), new PropertyMetadata(IconCallback));

    /// <summary>
    /// Null removes the image; the cast accepts any ImageSource, such as a BitmapImage.
    /// </summary>
    private static void IconCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((BrowserUserControl)d).Image.Source = (ImageSource)e.NewValue;
    }

    [Browsable(true)]
    [Category("Common")]
    public ImageSource Icon
    {
      get { return ((ImageSource)GetValue(IconProperty)); }
      set { SetValue(IconProperty, value); }
    }
    #endregion


    public BrowserUserControl()
    {
      InitializeComponent();
    }
  }
}
