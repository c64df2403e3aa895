/*
 * A tooltip control whose ToolTipString property is copied into the tooltip text element on every
 * change. The public static Instance field holds the most recently constructed TrayToolTip, so any
 * code can reach that control through it.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GoogleRadar.Controls
{
  public partial class TrayToolTip : UserControl
  {
    /// <summary>
    /// Overwritten by each construction and null until the first one.
    /// </summary>
    public static TrayToolTip Instance;
    public TrayToolTip()
    {
      InitializeComponent();
      Instance = this;
    }

    #region ToolTipString
    public static readonly DependencyProperty ToolTipStringProperty =
      DependencyProperty.Register("ToolTipString",
        typeof(String),
        typeof(TrayToolTip),
        new PropertyMetadata(ToolTipStringCallback));

    private static void ToolTipStringCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((TrayToolTip)d).tooltip.Text = (e.NewValue.ToString());
    }

    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Category("Common")]
    public String ToolTipString
    {
      get { return (String)GetValue(ToolTipStringProperty); }
      set { SetValue(ToolTipStringProperty, value); }
    }
    #endregion
  }
}
