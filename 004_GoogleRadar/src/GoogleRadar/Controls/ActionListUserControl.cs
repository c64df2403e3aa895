/*
 * Wraps a list element named ActionList and feeds it ActionItem objects through the Items
 * dependency property. Setting Items replaces the list's ItemsSource, and later edits to that
 * collection reach the list through ObservableCollection change notifications.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using AntiBrowserSpyLibrary.BrowserMask;

namespace GoogleRadar.Controls
{
  /// <summary>
  ///   Логика взаимодействия для ActionListUserControl.
  /// </summary>
  public partial class ActionListUserControl : UserControl
  {
    public ActionListUserControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Runs only when Items takes a different value. A null value clears the list.
    /// </summary>
    private static void ItemsCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((ActionListUserControl)d).ActionList.ItemsSource = (ObservableCollection<ActionItem>)e.NewValue;
    }

    [Browsable(true)]
    [Category("Common")]
    public ObservableCollection<ActionItem> Items
    {
      get { return (ObservableCollection<ActionItem>)GetValue(ItemsProperty); }
      set { SetValue(ItemsProperty, value); }
    }

    #region Items
    public static readonly DependencyProperty ItemsProperty =
      DependencyProperty.Register("Items", typeof(ObservableCollection<ActionItem>), typeof(ActionListUserControl), new PropertyMetadata(ItemsCallback));
    #endregion
  }
}
