/*
 * Builds this page's XAML and hands the page to TabDataContext.Init; an exception from either call
 * is caught and ignored.
 */
using System;

namespace GoogleRadar.View.Pages {
  /// <summary>
  /// Interaction logic for ConfigWindowTtorroViaCheck.xaml
  /// </summary>
  public partial class ConfigWindowTtorroViaCheck {
    public ConfigWindowTtorroViaCheck() {
      try {
        InitializeComponent();
        TabDataContext.Init(this);
      } catch (Exception) { }
    }
  }
}
