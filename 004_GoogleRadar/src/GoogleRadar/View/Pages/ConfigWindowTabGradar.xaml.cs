/*
 * Page code-behind: builds the XAML, hands itself to TabDataContext.Init, and moves the cultures
 * combo box to its next item on each click.
 */
using System;
using System.Windows.Controls;
using GoogleRadar.ViewModel;

namespace GoogleRadar.View.Pages {
  /// <summary>
  /// Interaction logic for ConfigWindowTabGradar.xaml
  /// </summary>
  public partial class ConfigWindowTabGradar {
    public ConfigWindowTabGradar() {
      try {
        InitializeComponent();
        TabDataContext.Init(this);
      } catch (Exception) {}
    }

    /// <summary>
    /// Setting Handled stops the combo box's own mouse handling, so a click advances one item and
    /// wraps around: with 3 items, index 2 gives (2+1)%3=0, and no selection (-1) gives 0.
    /// </summary>
    void ComboBoxCulturesPreview(object sender, System.Windows.Input.MouseButtonEventArgs e) {
      e.Handled = true;
      ComboBoxCultures.Focus();
      ComboBox cBox = (ComboBox) sender;
      int selectedIndex = cBox.SelectedIndex;
      cBox.SelectedIndex = (selectedIndex == -1 ? 0 : selectedIndex + 1) % cBox.Items.Count;
    }
  }
}
