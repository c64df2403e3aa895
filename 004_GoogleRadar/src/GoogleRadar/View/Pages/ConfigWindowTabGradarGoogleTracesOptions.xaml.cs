/*
 * Code-behind for this page: it builds the XAML, then passes itself to TabDataContext.Init, and
 * any exception from either is ignored.
 */
using System;

namespace GoogleRadar.View.Pages {
  /// <summary>
  /// Interaction logic for ConfigWindowTabGradarGoogleTracesOptions.xaml
  /// </summary>
  public partial class ConfigWindowTabGradarGoogleTracesOptions {
    public ConfigWindowTabGradarGoogleTracesOptions() {
      try {
        InitializeComponent();
        TabDataContext.Init(this);
      } catch (Exception) { }
    }
  }
}
