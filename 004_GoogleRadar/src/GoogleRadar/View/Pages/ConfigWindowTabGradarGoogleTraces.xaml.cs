/*
 * Page code-behind that builds its XAML and passes itself to TabDataContext.Init, ignoring any
 * exception either call throws.
 */
using System;

namespace GoogleRadar.View.Pages {
  /// <summary>
  /// Interaction logic for ConfigWindowTabGradarGoogleTraces.xaml
  /// </summary>
  public partial class ConfigWindowTabGradarGoogleTraces {
    public ConfigWindowTabGradarGoogleTraces() {
      try {
        InitializeComponent();
        TabDataContext.Init(this);
      } catch (Exception) { }
    }
  }
}
